/*
 * Drives a shown Form1 subclass through simulated file drops and button1 clicks, then checks the
 * renames in a fresh temporary folder. Each test gets its own folder and form, which Dispose
 * removes afterwards. Drag calls the protected drag handlers directly, so no real mouse is
 * involved.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class Form1Tests : IDisposable
{
readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
readonly DropForm form = new DropForm();

class DropForm : test.Form1
{
public DragDropEffects Drag(bool drop, params string[] paths)
{
// The event starts with effect None, so the returned effect is whatever the handler set.
var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
if (drop)
{
OnDragDrop(e);
}
else
{
OnDragEnter(e);
}
return e.Effect;
}

public void Run()
{
((Button)Controls["button1"]).PerformClick();
}
}

public Form1Tests()
{
form.Show();
}

public void Dispose()
{
form.Dispose();
Directory.Delete(folder, true);
}

string Make(string name, string text)
{
var path = Path.Combine(folder, name);
File.WriteAllText(path, text);
return path;
}

[Fact]
public void StartsWithTitleAndArt()
{
Assert.Equal("renameMaid", form.Text);
Assert.NotNull(form.BackgroundImage);
Assert.NotNull(form.Icon);
}

[Fact]
public void RunRenamesDroppedFilesInOrderOfName()
{
form.Drag(true, Make("zeta.txt", "z"), Make("alpha.jpg", "a"));
form.Run();
// Numbers start at 001, follow the order of the original names, and keep each file's extension.
Assert.Equal("a", File.ReadAllText(Path.Combine(folder, "001.jpg")));
Assert.Equal("z", File.ReadAllText(Path.Combine(folder, "002.txt")));
}

[Fact]
public void DropWaitsForRunAndRunWithNothingDroppedChangesNothing()
{
var path = Make("a.txt", "a");
form.Run();
Assert.Equal(DragDropEffects.All, form.Drag(false, path));
form.Drag(true, path);
// While dropped files wait for a click, a further drag is refused.
Assert.Equal(DragDropEffects.None, form.Drag(false, path));
form.Run();
Assert.Equal(DragDropEffects.All, form.Drag(false, path));
}

[Fact]
public void FolderAndTakenNameAreLeftAndOthersGoOn()
{
var taken = Make("002.txt", "taken");
var inner = Directory.CreateDirectory(Path.Combine(folder, "a")).FullName;
form.Drag(true, inner, Make("b.txt", "b"), Make("c.txt", "c"));
form.Run();
Assert.True(Directory.Exists(inner));
Assert.Equal("b", File.ReadAllText(Path.Combine(folder, "b.txt")));
Assert.Equal("taken", File.ReadAllText(taken));
Assert.Equal("c", File.ReadAllText(Path.Combine(folder, "003.txt")));
}
}
