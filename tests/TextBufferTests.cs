/*
 * Checks whole and partial copies between text buffers by setting a buffer's ints by hand and
 * reading the characters back.
 */
using System;
using System.Runtime.InteropServices;
using std;
using Xunit;

public unsafe class TextBufferTests
{
static string Read(TextBuffer* buffer)
{
int* b = (int*)buffer;
// When index 6 is below 16, the characters sit inline after the first int; otherwise index 1 picks
// a pointer from Module1.blocks.
return Marshal.PtrToStringAnsi(b[6] < 16 ? (IntPtr)(b + 1) : Module1.blocks[b[1]], b[5]);
}

[Fact]
public void CopiesThroughAssignAndReleaseStorageEmpties()
{
// A 20-character source keeps its characters in a block.
TextBuffer source, target;
int* s = (int*)&source;
Module1.blocks.Add(Marshal.StringToHGlobalAnsi("0123456789abcdefghij"));
s[1] = Module1.blocks.Count - 1;
s[5] = s[6] = 20;
TextBuffer.AssignFrom(&target, &source);
Assert.Equal("0123456789abcdefghij", Read(&target));
TextBuffer.ReleaseStorage(&target);
Assert.Equal("", Read(&target));
Module1.assign(&target, &source, 10, 2);
Assert.Equal("ab", Read(&target));
// A count of uint.MaxValue takes everything from offset 3, so 17 of the 20 characters.
Module1.assign(&target, &source, 3, uint.MaxValue);
Assert.Equal("3456789abcdefghij", Read(&target));
}
}
