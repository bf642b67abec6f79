/*
 * Keeps named values in a list kept sorted by each item's Index, so list position and Index line
 * up. The communicators use it for connection settings, each read by name. Add(name, value)
 * overwrites an existing name or appends with the next free Index. Every remove renumbers the
 * items 0 to n-1, so Index stays equal to position. Lookups differ in case handling: Get(string)
 * and the name getter ignore case, while the name setter and Contains(string) compare exactly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MyCommunicators
{
    /// <summary>
    /// 通讯数组集合
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class CommunicatorCollections<T> : ICollection<CommunicatorCollectionItem<T>>, IEnumerable<CommunicatorCollectionItem<T>>
    {
        /// <summary>
        /// Kept ordered by Index through SortItems after every add and UpdateIndexes after every
        /// remove.
        /// </summary>
        private List<CommunicatorCollectionItem<T>> _items = new List<CommunicatorCollectionItem<T>>();
        /// <summary>
        /// 按名称查找项
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public CommunicatorCollectionItem<T> Get(string name)
        {
            // Compares names ignoring case. Returns null when no item matches, and callers test
            // for that.
            return _items.FirstOrDefault(item => item.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// 按索引查找项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CommunicatorCollectionItem<T> Get(int index)
        {
            // Matches the item's Index property rather than its list position. It returns null
            // when no item has that Index.
            return _items.FirstOrDefault(item => item.Index == index);
        }
        /// <summary>
        /// 返回点位数组的个数
        /// </summary>
        public int Count => _items.Count;
        // 必须实现的属性和方法
        public bool IsReadOnly => false;

        /// <summary>
        /// An item whose name already exists, ignoring case, is dropped silently. Its own Index is
        /// kept, and the sort then places it by that Index.
        /// </summary>
        void ICollection<CommunicatorCollectionItem<T>>.Add(CommunicatorCollectionItem<T> item)
        {
            if (Get(item.Name) == null)
            {
                _items.Add(item);
            }
            SortItems(); // 每次添加项后排序

        }
        /// <summary>
        /// 添加点位 如果名称相同 则会覆盖value
        /// </summary>
        /// <param name="name">点位名称</param>
        /// <param name="value">点位值</param>
        public void Add(string name, T value)
        {
            var existingItem = Get(name);
            if (existingItem != null)
            {
                existingItem.Value = value;
            }
            else
            {
                // The new item gets one more than the largest Index. For example, items with Index
                // 0, 1 and 2 give the new one Index 3, and an empty collection starts at 0.
                var newIndex = _items.Count > 0 ? _items.Max(i => i.Index) + 1 : 0;
                var newItem = new CommunicatorCollectionItem<T>(name, newIndex, value);
                _items.Add(newItem);
            }
            SortItems(); // 每次添加项后排序
        }
        /// <summary>
        /// 点位排序
        /// </summary>
        private void SortItems()
        {
            // OrderBy is a stable sort, so items with equal Index keep their insertion order. The
            // result is a new list that replaces _items.
            _items = _items.OrderBy(item => item.Index).ToList();
        }

        /// <summary>
        /// 按索引读写值
        /// </summary>
        public T this[int index]
        {
            // Reads by list position. A position outside 0 to Count-1 returns default(T) instead
            // of throwing, and the setter ignores such a position.
            get
            {
                if (index < 0 || index >= _items.Count)
                {
                    return default(T);
                }
                return _items[index].Value;
            }
            set
            {
                if (index < 0 || index >= _items.Count)
                {
                    return;
                }
                _items[index].Value = value;
            }
        }

        /// <summary>
        /// 按名称读写值
        /// </summary>
        public T this[string name]
        {
            get
            {
                var item = Get(name);
                if (item is null) return default(T);
                return item.Value;
            }
            set
            {
                // This lookup is case-sensitive, unlike the getter. Setting a name that is absent
                // does nothing and does not add it.
                var item = _items.FirstOrDefault(i => i.Name == name);
                if (item is null) return;
                item.Value = value;
            }
        }

        public void Clear() => _items.Clear();

        public bool Contains(CommunicatorCollectionItem<T> item) => _items.Contains(item);
        /// <summary>
        /// 是否包含该名字的点位
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Contains(string name)
        {
            // The name must match exactly, including case.
            if (_items.FirstOrDefault(i => i.Name == name) is not null) return true;
            return false;
        }

        public void CopyTo(CommunicatorCollectionItem<T>[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public bool Remove(CommunicatorCollectionItem<T> item)
        {
            // The item class does not override Equals, so removal matches the same instance, not
            // an equal-looking item.
            var result = _items.Remove(item);
            if (result)
            {
                UpdateIndexes(); // 只有在成功移除后才更新索引
            }
            return result;
        }

        public IEnumerator<CommunicatorCollectionItem<T>> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
        /// <summary>
        /// 按名字移除点位
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool Remove(string name)
        {
            var item = Get(name);
            return item is not null && Remove(item);
        }
        /// <summary>
        /// 按索引移除点位
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool Remove(int index)
        {
            var item = Get(index);
            return item is not null && Remove(item);
        }
        /// <summary>
        /// Renumbers from zero in list order. For example, removing the item with Index 1 from 0, 1
        /// and 2 leaves two items renumbered 0 and 1.
        /// </summary>
        private void UpdateIndexes()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].Index = i;
            }
        }
    }
    /// <summary>
    /// 通讯数组项
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CommunicatorCollectionItem<T>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public T Value { get; set; }
        public CommunicatorCollectionItem(string name, int index, T value)
        {
            Name = name;
            Index = index;
            Value = value;
        }
        public override string ToString()
        {
            return $"{Name} (Index: {Index}, Value: {Value})";
        }
    }
}
