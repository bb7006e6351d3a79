/*
 * A small topmost window renames dropped files in place: dropping files onto it stores their paths
 * and sets Module1.filesWaiting, and 実行 renames them in file-name order to 001, 002 and so on,
 * keeping each extension, then clears the wait so the next drop is accepted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace test
{
public partial class Form1 : Form
{
private Button button1;
private System.ComponentModel.Container components;
private Image picture;
private Button button2;
private Point pictureLocation;
private string[] droppedFiles = new string[0];

public Form1()
{
// If InitializeComponent throws, the finally disposes the half-built form before the exception
// leaves the constructor.
var initialized = false;
try
{
InitializeComponent();
initialized = true;
}
finally
{
if (!initialized)
{
base.Dispose(true);
}
}
}

private void DestroyComponents()
{
System.ComponentModel.Container container = components;

if (container != null)
{
container.Dispose();
}
}

private void InitializeComponent()
{
var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
button1 = new Button();
button2 = new Button();
SuspendLayout();
button1.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
System.Drawing.Size button2Size;
System.Drawing.Point button2Location;
System.Drawing.Size button1Size;
var button1Location = new Point(3, 294);
button1.Location = button1Location;
button1.Name = "button1";
button1Size = (Size)(new Size(58, 32));
button1.Size = button1Size;
button1.TabIndex = 1;
button1.Text = "実行";
button1.UseVisualStyleBackColor = true;
button1.Click += new EventHandler(button1_Click);
button2Location = (Point)(new Point(3, 259));
button2.Location = button2Location;
button2.Name = "button2";
button2Size = (Size)(new Size(42, 29));
button2.Size = button2Size;
button2.TabIndex = 2;
button2.Text = "終了";
button2.UseVisualStyleBackColor = true;
button2.Click += new EventHandler(button2_Click);
AllowDrop = true;
AutoScaleMode = AutoScaleMode.None;
BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
BackgroundImageLayout = ImageLayout.Center;
System.Drawing.Size clientSize;
clientSize = (Size)(new Size(114, 334));
ClientSize = clientSize;
ControlBox = false;
Controls.Add(button2);
Controls.Add(button1);
Cursor = Cursors.Default;
FormBorderStyle = FormBorderStyle.FixedSingle;
Icon = ((Icon)(resources.GetObject("$this.Icon")));
MaximizeBox = false;
System.Drawing.Size maximumSize;
maximumSize = (Size)(new Size(120, 360));
MaximumSize = maximumSize;
MinimizeBox = false;
System.Drawing.Size minimumSize;
minimumSize = (Size)(new Size(120, 360));
MinimumSize = minimumSize;
Name = "Form1";
SizeGripStyle = SizeGripStyle.Hide;
Text = "renameMaid";
TopMost = true;
DragDrop += new DragEventHandler(Form1_DragDrop);
DragEnter += new DragEventHandler(Form1_DragEnter);
Load += new EventHandler(Form1_Load);
ResumeLayout(false);
}

protected override void OnPaint(PaintEventArgs e)
{
base.OnPaint(e);
// The icon shows only after a drop has set both fields; 実行 clears picture, so the next paint hides
// it.
if (picture != null && pictureLocation != Point.Empty)
{
e.Graphics.DrawImage(picture, pictureLocation);
}
}

private void Form1_Load(object sender, EventArgs e)
{
}

private void Form1_DragEnter(object sender, DragEventArgs e)
{
// File drops are accepted only while Module1.filesWaiting is zero; any other data or state shows the
// no-drop cursor.
if (e.Data.GetDataPresent(DataFormats.FileDrop) && Module1.filesWaiting == 0)
{
e.Effect = DragDropEffects.All;
}
else
{
e.Effect = DragDropEffects.None;
}
}

private void Form1_DragDrop(object sender, DragEventArgs e)
{
// The paths wait for 実行, and the form's icon at the drop point shows that they do.
droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
Module1.filesWaiting = 1;
picture = Icon.ToBitmap();
pictureLocation = PointToClient(new Point(e.X, e.Y));
Invalidate();
}

private void button1_Click(object sender, EventArgs e)
{
var serial = 0;
foreach (var path in droppedFiles.OrderBy(Path.GetFileName))
{
serial++;
try
{
// With b.txt and a.jpg dropped, a.jpg sorts first and becomes 001.jpg in its own folder, then
// b.txt becomes 002.txt; serial still counts a file whose move fails.
File.Move(path, Path.Combine(Path.GetDirectoryName(path), serial.ToString("000") + Path.GetExtension(path)));
}
catch (IOException)
{
// A folder, a file gone since or a new name already taken is left as it is.
}
}
droppedFiles = new string[0];
Module1.filesWaiting = 0;
picture = null;
Invalidate();
}

private void button2_Click(object sender, EventArgs e)
{
Module1.exit(0);
}

protected override void Dispose(bool disposing)
{
if (disposing)
{
try
{
DestroyComponents();
}
finally
{
base.Dispose(true);
}
}
else
{
base.Dispose(false);
}
}
}
}
