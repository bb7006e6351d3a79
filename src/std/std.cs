/*
 * TextBuffer's static methods reset a 28-byte struct's int slots to one fixed state through raw
 * pointers and hand the struct to Module1.
 */
using System.Runtime.InteropServices;

namespace std
{
[StructLayout(LayoutKind.Sequential, Size=28)]
unsafe struct TextBuffer
{
public static void AssignFrom(TextBuffer* target, TextBuffer* source)
{
*(((int *)(target)) + 6) = 15;
*(((int *)(target)) + 5) = 0;
*((sbyte *)(((int *)(target)) + 1)) = 0;
Module1.assign(target, source, 0, uint.MaxValue);
}

public static void ReleaseStorage(TextBuffer* target)
{
// Slot 1 goes to delete only while slot 6 is 16 or more; a reset leaves 15 there, so a repeat call
// skips delete.
if (16u <= (uint)(*(((int *)(target)) + 6)))
{
Module1.delete(*((int *)(((int *)(target)) + 1)));
}

*(((int *)(target)) + 6) = 15;
*(((int *)(target)) + 5) = 0;
*((sbyte *)(((int *)(target)) + 1)) = 0;
}
}

unsafe struct CopyHelper
{
public static void CopyFrom(CopyHelper* target, CopyHelper* source)
{
}
}
}
