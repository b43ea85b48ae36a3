using System;

// Binding generator output the generated callbacks of this assembly expect: one marshalling delegate per JNI
// signature shape (P = IntPtr, L = object handle, Z = bool, I = int, J = long, D = double, V = void).
delegate IntPtr _JniMarshal_PP_L (IntPtr p0, IntPtr p1);
delegate void _JniMarshal_PPLL_V (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
