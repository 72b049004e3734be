using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Solvator.Controls.Design;
using Solvator.Controls.Roundable;
using Xunit;
using static Solvator.Controls.Tests.TestUtil;

namespace Solvator.Controls.Tests
{
    /// <summary>
    /// What a property grid hands a UITypeEditor: the edited object and a drop-down service that
    /// picks the swatch of a given colour, as a user would.
    /// </summary>
    class EditorHost : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
    {
        /// <summary>
        /// Pick is the colour of the swatch to click, and null opens the drop-down without choosing
        /// anything; Swatches counts the leaf controls shown and Closed counts CloseDropDown calls.
        /// </summary>
        public Color? Pick;
        public int Swatches, Closed;
        public object Instance { get; set; }
        /// <summary>
        /// Only the editor service is offered, so an editor asking this provider for any other
        /// service gets null.
        /// </summary>
        public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
        public void DropDownControl(Control c)
        {
            // Swatches are taken to be the controls without children, so the panels that hold them
            // are not counted; First throws if no swatch has the picked colour, which fails the
            // calling test.
            var swatches = All(c).Where(x => !x.HasChildren).ToList();
            Swatches = swatches.Count;
            if (Pick != null) Raise(swatches.First(x => x.BackColor == Pick), "OnClick", EventArgs.Empty);
        }
        public void CloseDropDown() => Closed++;
        /// <summary>
        /// Any dialog an editor opens is answered with Cancel.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) => DialogResult.Cancel;
        public IContainer Container => null;
        public PropertyDescriptor PropertyDescriptor => null;
        public void OnComponentChanged() { }
        /// <summary>
        /// Returning true lets the editor go ahead with its change.
        /// </summary>
        public bool OnComponentChanging() => true;
    }

    /// <summary>
    /// The site a designer host gives each component it holds.
    /// </summary>
    class DesignSite : ISite, IComponentChangeService
    {
        public IComponent Component { get; set; }
        public IContainer Container => null;
        public bool DesignMode => true;
        public string Name { get; set; } = "control1";
        /// <summary>
        /// Only the change service is offered, and it is the site itself, so changes reported
        /// through the site end up in Changed.
        /// </summary>
        public object GetService(Type t) => t == typeof(IComponentChangeService) ? this : null;

        // The change service: it keeps the names of the members changed, as undo would.
        public List<string> Changed = new List<string>();
        /// <summary>
        /// These events are declared to satisfy IComponentChangeService and are never raised here.
        /// </summary>
        public event ComponentEventHandler ComponentAdded, ComponentAdding, ComponentRemoved, ComponentRemoving;
        public event ComponentChangedEventHandler ComponentChanged;
        public event ComponentChangingEventHandler ComponentChanging;
        public event ComponentRenameEventHandler ComponentRename;
        /// <summary>
        /// Only the member name is kept, in the order changes are reported; the old and new values
        /// are dropped.
        /// </summary>
        public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) => Changed.Add(member.Name);
        public void OnComponentChanging(object component, MemberDescriptor member) { }
    }

    public class DesignTests
    {
        [Fact]
        public void FlatLabel_keeps_a_text_changed_at_run_time_and_reads_it_back()
        {
            // Deleting the file first lets the next assertion show that double-clicking a label
            // that is not run-time editable writes nothing.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlatLabel.txt");
            File.Delete(file);
            var lbl = new FlatLabel { Name = "caption", Text = "Speed" };
            using (var f = Host(lbl))
            {
                f.Name = "MainForm";
                Raise(lbl, "OnDoubleClick", EventArgs.Empty);
                Assert.False(File.Exists(file));
                lbl.RuntimeEditable = true;
                var answer = "Speed\nmm/s";
                // The double click opens a modal prompt and blocks until it closes, so a timer
                // answers it: it finds the open modal form, fills its only text box and presses
                // OK.
                var tmr = new Timer { Interval = 100 };
                tmr.Tick += (o, e) =>
                {
                    var prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                    if (prompt == null) return;
                    tmr.Stop();
                    All(prompt).OfType<TextBox>().Single().Text = answer;
                    All(prompt).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                };
                tmr.Start();
                Raise(lbl, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("Speed\nmm/s", lbl.Text);
                // Renaming the label and answering again stores a second text under the new name,
                // which the second block reads back through a label called path.
                lbl.Name = "path";
                answer = @"D:\data\new";
                tmr.Start();
                Raise(lbl, "OnDoubleClick", EventArgs.Empty);
                tmr.Dispose();
            }
            var again = new FlatLabel { Name = "caption", Text = "Speed" };
            var other = new FlatLabel { Name = "other", Text = "Other" };
            using (var f = Host(again))
            {
                // The second host gets the same form name as the first, so only the label names
                // differ between the texts read back.
                f.Name = "MainForm";
                f.Controls.Add(other);
                again.ReadText();
                // No text was saved under the name other, so ReadText leaves its initial text
                // unchanged.
                other.ReadText();
                Assert.Equal("Speed\nmm/s", again.Text);
                Assert.Equal("Other", other.Text);
                other.Name = "path";
                other.ReadText();
                Assert.Equal(@"D:\data\new", other.Text);
            }
            File.Delete(file);
        }

        [Fact]
        public void FlatTheme_changes_apply_again_on_themed_controls()
        {
            // Assigning the theme copies its values at once, as the BorderRadius and
            // ContentBackColor checks on the RoundLabel show.
            var theme = new FlatTheme { BackColor = Color.Navy, ForeColor = Color.White, BorderRadius = 7, ContentBackColor = Color.Teal };
            var image = new FlatImageView { Theme = theme };
            var label = new RoundLabel { Theme = theme };
            var panel = new FlatPanel { Theme = theme };
            Assert.Equal(7, label.BorderRadius);
            Assert.Equal(Color.Teal, label.ContentBackColor);
            var changed = new List<string>();
            // The handler is attached after the controls were themed, so it records only the two
            // changes below.
            theme.PropertyChanged += (o, e) => changed.Add(e.PropertyName);
            theme.BackColor = Color.Maroon;
            theme.ContentBackColorMouseOver = Color.Olive;
            // Each property set raises exactly one PropertyChanged carrying that property's name.
            Assert.Equal(new[] { "BackColor", "ContentBackColorMouseOver" }, changed);
            // All three controls pick up the new back colour without their Theme being assigned
            // again.
            Assert.All(new Control[] { image, label, panel }, c => Assert.Equal(Color.Maroon, c.BackColor));
            Assert.Equal(Color.White, panel.ForeColor);
            Assert.Equal(Color.Olive, label.ContentBackColorMouseOver);
        }

        [Fact]
        public void Palette_editor_offers_the_theme_palette_or_the_default_one()
        {
            var theme = new FlatTheme { Palette = new ColorPalette { Colors = new List<Color> { Color.Red, Color.Green } } };
            // The editor is found through the BackColor property's attributes, as a property grid
            // would find it.
            var editor = (UITypeEditor)TypeDescriptor.GetProperties(theme)["BackColor"].GetEditor(typeof(UITypeEditor));
            Assert.IsType<NiceColorPaletteEditor>(editor);
            Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(null));

            // When the edited object is the theme itself, the drop-down offers the theme's two
            // colours; picking Green returns it and closes the drop-down once.
            var host = new EditorHost { Instance = theme, Pick = Color.Green };
            Assert.Equal(Color.Green, editor.EditValue(host, host, Color.Red));
            Assert.Equal(2, host.Swatches);
            Assert.Equal(1, host.Closed);

            // A RoundLabel using the theme also gets the theme's palette; with no pick, the
            // incoming Red comes back unchanged.
            host = new EditorHost { Instance = new RoundLabel { Theme = theme } };
            Assert.Equal(Color.Red, editor.EditValue(host, host, Color.Red));
            Assert.Equal(2, host.Swatches);

            // A label without a theme falls back to the default SolarizedColorPalette, so the
            // swatch count equals its number of colours.
            host = new EditorHost { Instance = new RoundLabel(), Pick = SolarizedColorPalette.Blue };
            Assert.Equal(SolarizedColorPalette.Blue, editor.EditValue(host, host, Color.Red));
            Assert.Equal(new SolarizedColorPalette().Colors.Count, host.Swatches);

            // A provider without the editor service, here an empty ServiceContainer, makes the
            // editor return the value unchanged.
            Assert.Equal(Color.Red, editor.EditValue(host, new ServiceContainer(), Color.Red));
        }

        [Fact]
        public void ItemListSelector_starts_at_the_given_item_and_closes_on_a_pick()
        {
            var host = new EditorHost();
            // The third argument is the starting index, so index 1 selects "b"; the drop-down
            // stays open until the user picks.
            var sel = new ItemListSelector(host, new List<string> { "a", "b", "c" }, 1);
            Assert.Equal("b", sel.SelectedItem);
            Assert.Equal(0, host.Closed);
            // Selecting in the inner list box is the pick: it updates SelectedItem and closes the
            // drop-down once.
            All(sel).OfType<FlatListBox>().Single().SelectedIndex = 2;
            Assert.Equal("c", sel.SelectedItem);
            Assert.Equal(1, host.Closed);
            // A starting index past the end of the list leaves nothing selected.
            Assert.Equal(-1, new ItemListSelector(host, new List<string> { "a" }, 5).SelectedIndex);
        }

        [Fact]
        public void Action_lists_offer_only_members_they_can_read_and_write_through()
        {
            var checkedButton = new FlatCheckedButton();
            var round = new RoundButton();
            new Panel().Controls.Add(round);
            var lists = new DesignerActionList[]
            {
                new FlatControlActionList(checkedButton),
                new FlatControlActionList(round),
                new FlatControlActionList(new FlatComboBox()),
                new FlatControlActionList(new FlatLabel()),
                new RoundButtonActionList(round),
                new FlatContainerActionList(new FlatFlowPanel()),
            };
            // Each property item must name a public property of the list class itself, and its
            // getter must not throw; reflection catches items whose member is missing.
            foreach (var list in lists)
            {
                foreach (var item in list.GetSortedActionItems().OfType<DesignerActionPropertyItem>())
                {
                    var p = list.GetType().GetProperty(item.MemberName);
                    Assert.True(p != null, list.GetType().Name + " lacks " + item.MemberName);
                    p.GetValue(list);
                }
            }
            var items = lists[0].GetSortedActionItems().OfType<DesignerActionPropertyItem>().Select(x => x.MemberName).ToList();
            Assert.Contains("Checked", items);
            ((FlatControlActionList)lists[0]).Checked = true;
            Assert.True(checkedButton.Checked);
            // TagVisible is not offered for a FlatLabel.
            Assert.DoesNotContain("TagVisible", lists[3].GetSortedActionItems().OfType<DesignerActionPropertyItem>().Select(x => x.MemberName));
            var rb = (RoundButtonActionList)lists[4];
            rb.Checkable = true;
            rb.Checked = true;
            Assert.True(round.Checked);
            rb.Image = new Bitmap(4, 4);
            Assert.Same(round.Image, rb.Image);

            // Once the button has a site, writing through the list reports the change to the
            // site's change service.
            var roundSite = new DesignSite { Component = round };
            round.Site = roundSite;
            ((FlatControlActionList)lists[1]).Text = "go";
            Assert.Equal("go", round.Text);
            Assert.Equal(new[] { "Text" }, roundSite.Changed);

            var panel = new FlatFlowPanel();
            var site = new DesignSite { Component = panel };
            panel.Site = site;
            // The object initializer sets Dock before BackColor, so the change service records the
            // two names in that order.
            new FlatContainerActionList(panel) { Dock = DockStyle.Left, BackColor = Color.Red };
            Assert.Equal(DockStyle.Left, panel.Dock);
            Assert.Equal(new[] { "Dock", "BackColor" }, site.Changed);
        }

        [Fact]
        public void FlatControlDesigner_holds_one_cached_action_list()
        {
            // The designer is initialised with a sited component, as a designer host would give
            // it.
            var designer = new FlatControlDesigner();
            var bar = new FlatProgressBar();
            bar.Site = new DesignSite { Component = bar };
            designer.Initialize(bar);
            var lists = designer.ActionLists;
            Assert.IsType<FlatControlActionList>(lists.Cast<DesignerActionList>().Single());
            // Reading ActionLists twice returns the same collection instance, so the list is built
            // once and reused.
            Assert.Same(lists, designer.ActionLists);
        }
    }
}
