# Writes yolo_test.onnx: a tiny model in the YOLOv8 output layout [1, 4 + 2 classes, 3 boxes] for
# the detection tests. Its output is a fixed table of boxes times the mean of the input, so a white
# image gives the table as it is and a black one gives no box. Needs Debian's python3-onnx.
import numpy as np
import onnx
from onnx import TensorProto, helper, numpy_helper

boxes = np.array([
    # cx, cy, w, h, class 0, class 1 (model input coordinates, 640 x 640)
    [320, 320, 100, 80, 0.05, 0.90],   # the box the tests look for
    [325, 320, 100, 80, 0.05, 0.80],   # overlaps it: removed by non-maximum suppression
    [100, 100, 50, 50, 0.10, 0.05],    # below the confidence threshold
], dtype=np.float32).T.reshape(1, 6, 3)

graph = helper.make_graph(
    [
        helper.make_node("ReduceMean", ["images"], ["mean"], axes=[1, 2, 3], keepdims=1),
        helper.make_node("Reshape", ["mean", "shape"], ["scale"]),
        helper.make_node("Mul", ["table", "scale"], ["output0"]),
    ],
    "yolo_test",
    [helper.make_tensor_value_info("images", TensorProto.FLOAT, [1, 3, 640, 640])],
    [helper.make_tensor_value_info("output0", TensorProto.FLOAT, [1, 6, 3])],
    [numpy_helper.from_array(boxes, "table"), numpy_helper.from_array(np.array([1, 1, 1], dtype=np.int64), "shape")],
)
model = helper.make_model(graph, opset_imports=[helper.make_opsetid("", 13)])
model.ir_version = 8
onnx.checker.check_model(model)
onnx.save(model, "yolo_test.onnx")
