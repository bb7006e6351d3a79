using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using std;

// The globals and C runtime calls that Form1 and std reach unqualified.
static unsafe class Module1
{
// Nonzero while dropped files wait for 実行, so that no further drop is taken.
public static int filesWaiting;

// A 64-bit process can't keep a pointer in TextBuffer's int at offset 4, so that int holds an
// index into this table of storage blocks.
internal static readonly List<IntPtr> blocks = new List<IntPtr>();

public static void exit(int code)
{
Environment.Exit(code);
}

// std::string's assign(source, offset, count): a count past the end takes the rest.
public static void assign(TextBuffer* target, TextBuffer* source, uint offset, uint count)
{
int* t = (int*)target;
uint n = Math.Min(count, (uint)((int*)source)[5] - offset);
if (n > (uint)t[6])
{
if (t[6] >= 16)
{
delete(t[1]);
}
blocks.Add(Marshal.AllocHGlobal((int)n + 1));
t[1] = blocks.Count - 1;
t[6] = (int)n;
}
byte* to = text(target);
Buffer.MemoryCopy(text(source) + offset, to, n, n);
to[n] = 0;
t[5] = (int)n;
}

public static void delete(int block)
{
Marshal.FreeHGlobal(blocks[block]);
}

// Up to a capacity of 15 the characters stand in the buffer itself, else in a block.
static byte* text(TextBuffer* s)
{
return ((int*)s)[6] < 16 ? (byte*)s + 4 : (byte*)blocks[((int*)s)[1]];
}
}
