/*
 * Keeps named values in a list ordered by an integer Index, with every operation serialized on one
 * lock. Add(name, value) either updates the entry with that name, matched case-insensitively, or
 * appends a new entry with the next free index. Every insert re-sorts the list, and every removal
 * renumbers the indexes as 0..n-1. ProcessCollectionItem carries the name, index and value.
 * GetAllByName and GetAllByIndex copy snapshots out under the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MyProcesses
{

    /// <summary>
    /// List order follows Index. List position and Index agree after any removal, but they can
    /// differ when the ICollection Add inserts an item whose Index skips or repeats values.
    /// </summary>
    [Serializable]
    public class ProcessCollections<T> : ICollection<ProcessCollectionItem<T>>
    {
        /// <summary>
        /// Monitor locks are reentrant, so methods that hold _lock can call Get, SortItems, Remove
        /// and UpdateIndexes, which take it again, without deadlocking.
        /// </summary>
        private readonly object _lock = new object();  // 锁定的对象
        private List<ProcessCollectionItem<T>> _items = new List<ProcessCollectionItem<T>>(); // 保持项的顺序

        // ---------- 基本操作 ----------

        /// <summary>
        /// 通过名称获取值
        /// </summary>
        public ProcessCollectionItem<T> Get(string name)
        {
            lock (_lock) // 锁定
            {
                // Case-insensitive; returns the first match in Index order, or null when none
                // matches.
                return _items.FirstOrDefault(item => item.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// 通过索引获取值
        /// </summary>
        public ProcessCollectionItem<T> Get(int index)
        {
            lock (_lock) // 锁定
            {
                // Matches the Index property, not the position in the list; returns null when none
                // matches.
                return _items.FirstOrDefault(item => item.Index == index); //获取指定索引的值
            }
        }


        /// <summary>
        /// 获取全部的工具名和结果
        /// 给跳转算法的时候使用的
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetAllByName()
        {
            try
            {
                Dictionary<string, object> dicList = new Dictionary<string, object>();

                // Reads under the lock. If a name appears twice, the first one is kept, and any
                // exception makes the method return an empty dictionary.
                lock (_lock)
                {
                    for (int i = 0; i <= this._items.Count - 1; i++)
                    {
                        if (!dicList.ContainsKey(_items[i].Name)) dicList.Add(_items[i].Name, _items[i].Value);

                    }
                }
                return dicList;
            }
            catch
            {
                return new Dictionary<string, object>(); //获取

            }
        }

        /// <summary>
        /// 获取到所有的值
        /// 用于显示在算法结果上的
        /// </summary>
        /// <returns></returns>
        public List<object> GetAllByIndex()
        {
            try
            {
                List<object> values = new List<object>(); //获取到自己集合的值
                lock (_lock)
                {
                    for (int i = 0; i <= this._items.Count - 1; i++)
                    {
                        // Values come out in Index order, because every insert leaves the list
                        // sorted.
                        values.Add(_items[i].Value);
                    }
                }
                return values;
            }
            catch
            {
                return new List<object>(); //获取到所有的集合
            }
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int Count => _items.Count;

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly => false;

        // ---------- ICollection 接口实现 ----------

        void ICollection<ProcessCollectionItem<T>>.Add(ProcessCollectionItem<T> item)
        {
            // An item whose name already exists, compared case-insensitively, is dropped without
            // notice. An added item keeps its own Index, so the sort places it by that value: an
            // item with Index 1 added to indexes 0 and 2 lands between them.
            lock (_lock) // 锁定
            {
                // 如果没有相似的则添加新的名字。
                if (Get(item.Name) == null)
                {
                    _items.Add(item);
                }

                SortItems(); // 在添加元素后检查是否需要排序
            }
        }


        /// <summary>
        /// 增加或修改
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void Add(string name, T value)
        {
            lock (_lock) // 锁定
            {
                // An existing name keeps its Index and stored Name; only Value changes. Otherwise
                // the new Index is one more than the largest present, so indexes 0, 1 and 5 give
                // 6, and an empty collection gives 0.
                var existingItem = Get(name);
                if (existingItem != null)
                {
                    // 如果找到了同名项，更新其值
                    existingItem.Value = value;
                }
                else
                {
                    // 如果没找到同名项，则添加新的元素
                    var newItem = new ProcessCollectionItem<T>(name,
                        index: _items.Count > 0 ? _items.Max(i => i.Index) + 1 : 0, value);
                    _items.Add(newItem);
                }

                SortItems(); // 在添加或更新元素后检查是否需要排序
            }
        }

        /// <summary>
        /// 按索引排序
        /// </summary>
        private void SortItems()
        {
            lock (_lock) // 锁定
            {
                // OrderBy is stable, so items with equal Index keep their insertion order; the
                // sorted copy replaces _items.
                _items = _items.OrderBy(item => item.Index).ToList(); // 按 Index 排序并更新 _items 列表
            }
        }

        /// <summary>
        /// 通过索引获取值
        /// </summary>
        public T this[int index]
        {
            get
            {
                // Uses the position in the sorted list, not the Index property. Out-of-range reads
                // return default(T), and out-of-range writes are ignored.
                if (index < 0 || index >= _items.Count)
                    return default;

                return _items[index].Value;
            }
            set
            {
                lock (_lock) // 锁定
                {
                    if (index < 0 || index >= _items.Count)
                        return;

                    _items[index].Value = value;
                }
            }
        }

        /// <summary>
        /// 通过名称获取值
        /// </summary>
        public T this[string name]
        {
            get
            {
                var item = Get(name);
                return item != null ? item.Value : default;
            }
            set
            {
                lock (_lock) // 锁定
                {
                    // Matches the name exactly and case-sensitively, unlike the getter, which goes
                    // through Get. It never adds an item, so an unknown name is ignored.
                    var item = _items.FirstOrDefault(i => i.Name == name);
                    if (item != null)
                        item.Value = value;
                }
            }
        }

        /// <summary>
        /// 清除当前集合中的所有元素
        /// </summary>
        public void Clear()
        {
            lock (_lock) // 锁定
            {
                _items.Clear();
                // TrimExcess also releases the list's spare capacity.
                _items.TrimExcess();
            }
        }

        /// <summary>
        /// 判断当前集合是否包含指定的项
        /// </summary>
        public bool Contains(ProcessCollectionItem<T> item)
        {
            // Compares by reference, because ProcessCollectionItem does not override Equals.
            return _items.Contains(item);
        }


        /// <summary>
        /// 通过名字获取值的bool
        /// </summary>
        public bool Contains(string name)
        {
            // Exact, case-sensitive match, so Contains("A") is false for an item named "a" even
            // though Get("A") finds it.
            return _items.FirstOrDefault(i => i.Name == name) != null;
        }

        /// <summary>
        /// 判断集合是否包含指定的键
        /// </summary>
        public bool ContainsKey(string name)
        {
            return Contains(name);
        }

        /// <summary>
        /// 通过索引获取该项的名称
        /// </summary>
        public bool GetKey(int index, out string name)
        {
            // Uses the position in the list, with the same range rule as the int indexer.
            if (index < 0 || index >= _items.Count)
            {
                name = null;
                return false;
            }
            name = _items[index].Name;
            return true;
        }

        public void CopyTo(ProcessCollectionItem<T>[] array, int arrayIndex)
        {
            lock (_lock) // 锁定
            {
                _items.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(ProcessCollectionItem<T> item)
        {
            lock (_lock) // 锁定
            {
                var removed = _items.Remove(item);
                if (removed)
                {
                    // Renumbers from list order: removing Index 1 from 0, 1, 2 leaves 0, 1, and
                    // gaps such as 0, 3, 7 close to 0, 1, 2.
                    UpdateIndexes();
                }
                return removed;
            }
        }

        public IEnumerator<ProcessCollectionItem<T>> GetEnumerator()
        {
            lock (_lock) // 锁定
            {
                // Only fetching the enumerator happens under the lock; the enumeration itself runs
                // after the lock is released.
                return _items.GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (_lock) // 锁定，但你不能使用 yield
            {
                return _items.GetEnumerator();
            }
        }

        // ---------- 额外实用的方法 ----------

        /// <summary>
        /// 通过名称移除项
        /// </summary>
        public bool Remove(string name)
        {
            lock (_lock) // 锁定
            {
                var item = Get(name);
                if (item != null)
                {
                    // The name is matched case-insensitively, and the remaining items are then
                    // renumbered.
                    return Remove(item);
                }
                return false;
            }
        }

        /// <summary>
        /// 通过索引移除项
        /// </summary>
        public bool Remove(int index)
        {
            lock (_lock) // 锁定
            {
                // Looks the item up by its Index property, not by its position in the list.
                var item = Get(index);
                if (item != null)
                {
                    return Remove(item);
                }
                return false;
            }
        }

        private void UpdateIndexes()
        {
            lock (_lock) // 锁定
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    _items[i].Index = i;
                }
            }
        }
    }




    /// <summary>
    /// Holds one entry; the owning collection rewrites Index after removals.
    /// </summary>
    public class ProcessCollectionItem<T>
    {
        // 自带属性和字段
        public string Name { get; set; }
        public int Index { get; set; }
        public T Value { get; set; }

        public ProcessCollectionItem(string name, int index, T value)
        {
            Name = name;
            Index = index;
            Value = value;
        }

        // 重写 ToString 方法以便返回名称和值
        public override string ToString()
        {
            // Value is formatted with its ToString, and a null Value renders as empty text.
            return $"{Name} (Index: {Index}, Value: {Value})";
        }
    }
}
