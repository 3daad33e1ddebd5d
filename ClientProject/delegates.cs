/*
 * Declares an internal callback type that takes one native pointer as an IntPtr.
 */
using System;

internal delegate void OnTrackDoneDelegate(IntPtr p);
