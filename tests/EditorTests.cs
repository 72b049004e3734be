/*
 * Tests the object editing controls AdvancedPropertyGridView, ObjectListEditor and
 * ObjectListControl on small sample classes. Thing has two browsable properties, one hidden one,
 * and a ToString that returns Name. OtherThing is an unrelated type, BigThing derives from Thing,
 * and Indexed adds a static property and an indexer. The tests click toolbar buttons found by
 * their symbol text or control name and answer confirmation boxes through AnswerDialogs. They
 * write JSON to unique temporary files, which they delete afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solvator.Controls.Common;
using Solvator.Controls.Roundable;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    public class Thing
    {
        /// <summary>
        /// Items created by an add button start with the name "new", as the clone test's expected
        /// names show.
        /// </summary>
        public string Name { get; set; } = "new";
        public int Size { get; set; }
        /// <summary>
        /// Marked not browsable, so the property view must leave it out.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Hidden { get; set; }
        public override string ToString() => Name;
    }

    public class OtherThing { }

    public class BigThing : Thing { }

    /// <summary>
    /// Only Name should get a row: the static property and the indexer are skipped by the view.
    /// </summary>
    public class Indexed
    {
        public static int Shared { get; set; }
        public int this[int i] => i;
        public string Name { get; set; } = "n";
    }

    public class EditorTests
    {
        /// <summary>
        /// Raising mouse-up with the left button at the button's centre is what these tests use as
        /// a click; the first matching button is used.
        /// </summary>
        static void Press(Control owner, Func<RoundButton, bool> which)
        {
            var bt = All(owner).OfType<RoundButton>().First(which);
            Raise(bt, "OnMouseUp", Mouse(MouseButtons.Left, bt.Width / 2, bt.Height / 2));
        }

        /// <summary>
        /// A new GUID per call gives each test its own file.
        /// </summary>
        static string TempJson() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

        [Fact]
        public void AdvancedPropertyGridView_shows_a_row_per_browsable_property()
        {
            var view = new AdvancedPropertyGridView { SelectedObject = new Thing { Name = "box", Size = 3 } };
            // The query is lazy, so it is evaluated again on each use below; each row panel must
            // hold exactly one Label and one TextBox.
            var rows = view.Controls.Cast<Control>().Select(p => p.Controls.OfType<Label>().Single().Text + "=" + p.Controls.OfType<TextBox>().Single().Text);
            // Rows are sorted first because their order is not part of what is checked.
            Assert.Equal(new[] { "Name=box", "Size=3" }, rows.OrderBy(x => x));
            var first = view.Controls[0];
            view.SelectedObject = new Indexed();
            // Setting a new object disposes the old row panels rather than reusing them.
            Assert.True(first.IsDisposed);
            Assert.Equal(new[] { "Name=n" }, rows);
        }

        [Fact]
        public void ObjectListEditor_adds_removes_and_clears_with_confirmation()
        {
            var ed = new ObjectListEditor { Dock = DockStyle.Fill, ObjectType = typeof(Thing) };
            int added = 0, removed = 0;
            object selected = null;
            ed.ItemAddedEvent += (s, o) => added++;
            ed.ItemRemovedEvent += (s, o) => removed++;
            ed.ItemSelectedEvent += (s, o) => selected = o;
            using (var f = Host(ed, 500, 320))
            {
                // Each add creates a Thing of ObjectType; the newest becomes selected, is raised
                // through ItemSelectedEvent and is shown in the property grid.
                Press(ed, b => b.Text == "➕");
                Press(ed, b => b.Text == "➕");
                var list = ed.GetObjectList<Thing>();
                Assert.Equal(2, list.Count);
                Assert.Equal(2, added);
                Assert.Same(list[1], selected);
                Assert.Same(list[1], All(ed).OfType<FlatPropertyGrid>().Single().SelectedObject);

                // Answering No to the removal question keeps the list; answering Yes removes the
                // selected item, which is the last one added, and raises ItemRemovedEvent once.
                using (AnswerDialogs("No")) Press(ed, b => b.Text == "➖");
                Assert.Equal(2, ed.GetObjectList<Thing>().Count);
                using (AnswerDialogs("Yes")) Press(ed, b => b.Text == "➖");
                Assert.Equal(new[] { list[0] }, ed.GetObjectList<Thing>());
                Assert.Equal(1, removed);
                // Clearing asks for confirmation too, and after Yes the list is empty.
                using (AnswerDialogs("No")) Press(ed, b => b.Text == "✖");
                Assert.Single(ed.GetObjectList<Thing>());
                using (AnswerDialogs("Yes")) Press(ed, b => b.Text == "✖");
                Assert.Empty(ed.GetObjectList<Thing>());
                // Asking for a type other than ObjectType throws exactly Exception, since
                // Assert.Throws does not accept derived types.
                Assert.Throws<Exception>(() => ed.GetObjectList<OtherThing>());
            }
        }

        [Fact]
        public void ObjectListEditor_saves_and_loads_its_list_as_json_through_path()
        {
            var path = TempJson();
            var ed = new ObjectListEditor { Dock = DockStyle.Fill, ObjectType = typeof(Thing), Path = path };
            using (var f = Host(ed, 500, 320))
            {
                Press(ed, b => b.Text == "➕");
                Press(ed, b => b.Text == "➕");
                var list = ed.GetObjectList<Thing>();
                list[0].Name = "first"; list[0].Size = 7;
                list[1].Name = "second"; list[1].Size = 9;
                // Saving writes to Path and shows a message, answered here with OK.
                using (AnswerDialogs("OK")) Press(ed, b => b.Text == "💾");
            }
            var back = new ObjectListEditor { Dock = DockStyle.Fill, ObjectType = typeof(Thing), Path = path };
            using (var f = Host(back, 500, 320))
            {
                // A fresh editor with the same Path and ObjectType loads the items in their saved
                // order with their property values.
                Press(back, b => b.Text == "📂");
                Assert.Equal(new[] { "first:7", "second:9" }, back.GetObjectList<Thing>().Select(x => x.Name + ":" + x.Size));
            }
            File.Delete(path);
        }

        /// <summary>
        /// Finds a toolbar button by its control name rather than its symbol.
        /// </summary>
        static RoundButton Button(ObjectListControl c, string name) => All(c).OfType<RoundButton>().First(b => b.Name == name);

        [Fact]
        public void ObjectListControl_keeps_saves_loads_and_clones_a_list()
        {
            var path = TempJson();
            var olc = new ObjectListControl { Dock = DockStyle.Fill, Path = path, Title = "Things" };
            using (var f = Host(olc, 500, 320))
            {
                // AddObject appends a default Thing after the two set items.
                olc.SetObjectList(new[] { new Thing { Name = "a", Size = 1 }, new Thing { Name = "b", Size = 2 } }.ToList());
                olc.AddObject();
                Assert.Equal(3, olc.Count);
                // SelectObject returns the first item that matches and selects it, here at index
                // 1.
                var b = olc.SelectObject<Thing>(x => x.Name == "b");
                Assert.Equal(1, olc.SelectedIndex);
                // Saving before cloning means the file holds the three items without the clone.
                using (AnswerDialogs("OK")) olc.Save();
                // Cloning appends a separate copy of the selected item with equal values and
                // selects the copy.
                Raise(Button(olc, "bt_Clone"), "OnMouseUp", Mouse(MouseButtons.Left, 16, 16));
                var list = olc.GetObjectList<Thing>();
                Assert.Equal(new[] { "a", "b", "new", "b" }, list.Select(x => x.Name));
                Assert.NotSame(b, list[3]);
                Assert.Equal(2, list[3].Size);
                Assert.Same(list[3], olc.SelectedItem);
            }
            // The control starts without an ObjectType, which is set before Load.
            var back = new ObjectListControl { Path = path };
            using (var f = Host(back, 500, 320))
            {
                back.ObjectType = typeof(Thing);
                // After loading, the first item is selected.
                back.Load();
                Assert.Equal(new[] { "a:1", "b:2", "new:0" }, back.GetObjectList<Thing>().Select(x => x.Name + ":" + x.Size));
                Assert.Equal(0, back.SelectedIndex);
            }
            File.Delete(path);
        }

        [Fact]
        public void ObjectListControl_asks_before_removing_and_twice_before_clearing()
        {
            var olc = new ObjectListControl { Dock = DockStyle.Fill };
            using (var f = Host(olc, 500, 320))
            {
                olc.SetObjectList(new[] { new Thing { Name = "a" }, new Thing { Name = "b" } }.ToList());
                olc.Select(1);
                object removed = null;
                olc.ItemRemovedEvent += (s, o) => removed = o;
                // Removal asks once: No keeps both items, Yes removes the selected one and passes
                // it to ItemRemovedEvent.
                using (AnswerDialogs("No")) olc.RemoveObject();
                Assert.Equal(2, olc.Count);
                using (AnswerDialogs("Yes")) olc.RemoveObject();
                Assert.Equal(new[] { "a" }, olc.GetObjectList<Thing>().Select(x => x.Name));
                Assert.Equal("b", Assert.IsType<Thing>(removed).Name);
                // Clearing asks twice, and a No to the second question still keeps the list.
                using (AnswerDialogs("Yes", "No")) olc.ClearObjectList();
                Assert.Equal(1, olc.Count);
                bool cleared = false;
                olc.ItemClearedEvent += s => cleared = true;
                // Two Yes answers empty the list and raise ItemClearedEvent.
                using (AnswerDialogs("Yes", "Yes")) olc.ClearObjectList();
                Assert.Equal(0, olc.Count);
                Assert.True(cleared);
            }
        }

        [Fact]
        public void ObjectListControl_rules_for_types_replacing_names_and_editing()
        {
            var olc = new ObjectListControl { Dock = DockStyle.Fill };
            using (var f = Host(olc, 500, 320))
            {
                var a = new Thing { Name = "a" };
                var b = new Thing { Name = "b" };
                olc.SetObjectList(new[] { a, b }.ToList());
                Assert.Throws<Exception>(() => olc.GetObjectList<OtherThing>());
                // Asking for object succeeds, since each Thing is an object.
                Assert.Single(olc.GetObjectList<object>().Take(1));

                olc.Select(1);
                var c = new Thing { Name = "c" };
                // Replacing the selected item moves the selection to its replacement.
                olc.ReplaceItem(b, c);
                Assert.Same(c, olc.SelectedItem);

                // The transformer sets the text shown in the list box, in place of each item's
                // ToString.
                olc.NameTransformer = o => "#" + ((Thing)o).Name;
                var lb = All(olc).OfType<FlatListBox>().Single();
                Assert.Equal(new[] { "#a", "#c" }, lb.Items.Cast<object>().Select(x => x.ToString()));

                FormObjectEditor editor = null;
                // A double click opens a FormObjectEditor modally, so a timer checks that it shows
                // c, edits c and closes the editor.
                var tmr = new Timer { Interval = 100 };
                tmr.Tick += (o, e) =>
                {
                    editor = Application.OpenForms.OfType<FormObjectEditor>().FirstOrDefault();
                    if (editor == null) return;
                    tmr.Stop();
                    Assert.Same(c, All(editor).OfType<FlatPropertyGrid>().Single().SelectedObject);
                    c.Name = "edited";
                    editor.Close();
                };
                tmr.Start();
                Raise(lb, "OnDoubleClick", EventArgs.Empty);
                tmr.Dispose();
                Assert.NotNull(editor);
                // After the editor closes, the list box shows the edited name through the
                // transformer.
                Assert.Equal("#edited", lb.Items[1].ToString());

                olc.RemoveItem(a);
                Assert.Equal(new[] { "#edited" }, lb.Items.Cast<object>().Select(x => x.ToString()));
                // A derived type is accepted, but an unrelated type throws.
                olc.AddItem(new BigThing { Name = "big" });
                Assert.Equal(2, olc.Count);
                Assert.Throws<Exception>(() => olc.AddItem<object>(new OtherThing()));
            }
        }
    }
}
