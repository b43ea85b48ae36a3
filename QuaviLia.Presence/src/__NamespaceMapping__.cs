using System;

// Binding generator output the generated callbacks of this assembly expect: one marshalling delegate per JNI
// signature shape (P = IntPtr, L = object handle, Z = bool, I = int, J = long, D = double, V = void).
delegate void _JniMarshal_PPL_V (IntPtr p0, IntPtr p1, IntPtr p2);
delegate void _JniMarshal_PPLI_V (IntPtr p0, IntPtr p1, IntPtr p2, int p3);
delegate void _JniMarshal_PPLL_V (IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
