/*
 * Edits a list of objects of one type, held in ObjectType, through a list box and a property grid.
 * Each entry is a private Item wrapper whose text comes from NameTransformer or the object's
 * ToString, and selecting an entry shows the wrapped object in the grid. The buttons and their
 * public twins add a new instance, clone, remove, clear, and load or save the list as JSON through
 * JsonUtils, raising the matching events. ObjectType must be set, usually by SetObjectList, before
 * adding, loading, cloning or GetObjectList. Most methods catch exceptions and log them through
 * Logger; AddItem and GetObjectList throw to the caller instead.
 */
using LotusAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Solvator.Controls.Common
{
    public partial class ObjectListControl : UserControl
    {

        /// <summary>
        /// These fields back the visibility properties below, so the getters return the last value
        /// set rather than reading the control.
        /// </summary>
        private bool _saveVisible = true;
        private bool _loadVisible = true;
        /// <summary>
        /// Also gates lbItems_SelectedIndexChanged: while false, selecting an entry neither updates
        /// the grid nor raises ItemSelectedEvent.
        /// </summary>
        private bool _pgridVisible = true;
        private bool _reloadVisible = false;
        #region Designer properties/events
        [Category("Solvator")]
        public event ItemDoubleClickEventHandler ItemDoubleClickEvent = null;
        [Category("Solvator")]
        public event ItemAddedEventHandler ItemAddedEvent = null;
        [Category("Solvator")]
        public event ItemRemovedEventHandler ItemRemovedEvent = null;
        [Category("Solvator")]
        public event ItemSelectedEventHandler ItemSelectedEvent = null;
        [Category("Solvator")]
        public event ItemClearedEventHandler ItemClearedEvent = null;
        [Category("Solvator")]
        public event ObjectPropertyValueChangedEventHandler ObjectPropertyValueChangedEvent = null;
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ObjectEditOnDoubleClick { get; set; } = true;
        [Category("Solvator")]
        public event EventHandler SaveEvent = null;
        [Category("Solvator")]
        public event EventHandler LoadEvent = null;
        [Category("Solvator")]
        public event EventHandler ReloadEvent = null;
        [Category("Solvator")]
        public event EventHandler AfterLoadEvent = null;
        [Category("Solvator")]
        public event EventHandler AfterSaveEvent = null;
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool SaveButtonVisible {
            get => _saveVisible;
            set => _saveVisible = btSave.Visible = value;
        }
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool LoadButtonVisible {
            get => _loadVisible;
            set => _loadVisible = btLoad.Visible = value;
        }
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool PropertyVisible {
            get => _pgridVisible;
            set
            {
                // Collapsing Panel2 as well as hiding the grid lets the list take the whole width
                // or height.
                _pgridVisible = pgrid.Visible = value;
                splitContainer1.Panel2Collapsed = !value;
            }
        }
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReloadButtonVisible
        {
            get => _reloadVisible;
            set
            {
                _reloadVisible = bt_Reload.Visible = value;
            }
        }
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Title
        {
            get => lbl.Text;
            set => lbl.Text = value;
        }
        [Category("Solvator"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Orientation Orientation
        {
            get => splitContainer1.Orientation;
            set => splitContainer1.Orientation = value;
        }
        #endregion Designer properties/events

        /// <summary>
        /// Vertical orientation puts the panels side by side, so the ratio scales Width; otherwise
        /// it scales Height. For example, Width 502 and ratio 0.3 give a splitter distance of 150.
        /// </summary>
        public void SetPanelRatio(float ratio)
        {
            if (splitContainer1.Orientation == Orientation.Vertical)
            {
                splitContainer1.SplitterDistance = (int)(Width * ratio);
            }
            else splitContainer1.SplitterDistance = (int)(Height * ratio);
        }

        [Browsable(false)]
        public int SelectedIndex {
            get => list.SelectedIndex;
            set => list.SelectedIndex = value;
        }
        /// <summary>
        /// When empty, Load and Save ask for a file with a dialog; when set, they use this path
        /// without asking.
        /// </summary>
        public string Path { get; set; } = "";

        public delegate void ItemDoubleClickEventHandler(ObjectListControl sender, object obj);
        public delegate void ItemAddedEventHandler(ObjectListControl sender, object obj);
        public delegate void ItemRemovedEventHandler(ObjectListControl sender, object obj);
        public delegate void ItemSelectedEventHandler(ObjectListControl sender, object obj);
        public delegate void ItemClearedEventHandler(ObjectListControl sender);
        public delegate string NameTransformFunc(object obj);
        public delegate void ObjectPropertyValueChangedEventHandler(object obj, PropertyValueChangedEventArgs e);

        /// <summary>
        /// Item.ToString calls this for every entry when it is set, so it must accept any object in
        /// the list, including null.
        /// </summary>
        public NameTransformFunc NameTransformer = null;

        /// <summary>
        /// The list box holds these wrappers rather than the objects, so every read goes through
        /// Obj and the displayed text can be changed without touching the object.
        /// </summary>
        private class Item
        {
            public ObjectListControl Parent { get; set; } = null;
            public object Obj { get; set; } = null;

            public override string ToString()
            {
                // A null Obj shows as "NULL" only when no NameTransformer is set; otherwise the
                // transformer receives the null.
                if (Parent.NameTransformer == null) return Obj == null ? "NULL" : Obj.ToString();
                else return Parent.NameTransformer(Obj);
            }
        }

        public ObjectListControl()
        {
            InitializeComponent();             
            // Until ObjectType is set, adding, loading and cloning fail in AssertObjectType.
            ObjectType = null;
            roundButton1.Enabled = roundButton2.Enabled = roundButton3.Enabled = btLoad.Visible = btSave.Visible = pgrid.Visible = true;
            pgrid.HelpVisible = true;
            // The designer already wires this event to pgrid_PropertyValueChanged, so an edit in
            // the grid first refreshes the list and then runs this forwarder.
            pgrid.PropertyValueChanged += new PropertyValueChangedEventHandler(Pgrid_PropertyValueChanged);
        }

        private void Pgrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid is passed as the first argument, not the edited list object.
            ObjectPropertyValueChangedEvent?.Invoke(s, e);
        }

        private void AssertObjectType()
        {
            if (ObjectType == null) throw new Exception("Unspecified object type");
        }

        public List<T> GetObjectList<T>()
        {
            AssertObjectType();
            // T may be ObjectType or any base of it; for example, with ObjectType a derived class,
            // T as its base class passes, and the reverse throws.
            if(!(typeof(T).IsAssignableFrom(ObjectType))) throw new Exception(string.Format("Cant cast type '{0}' to type {1}", ObjectType, typeof(T)));
            List<T> o = new List<T>();
            foreach (Item item in list.Items) o.Add((T)item.Obj);
            return o;
        }

        public T SelectObject<T>(Predicate<T> pred) where T : class
        {
            try
            {
                // Clearing first means that when no entry matches, the method returns null and
                // nothing is selected.
                list.ClearSelected();
                for (int i = 0; i < list.Items.Count; i++)
                {
                    // An entry whose object is not a T reaches the predicate as null, so the
                    // predicate must accept null.
                    T instance = (list.Items[i] as Item).Obj as T;
                    if (pred(instance))
                    {
                        list.SelectedIndex = i;
                        return instance;
                    }
                }
            }
            catch(Exception ex) { Logger.Error(ex.Message); }
            return null;
        }

        public object Select(int id)
        {
            try
            {
                list.ClearSelected();
                // An index outside 0..Count-1 leaves the list with no selection and returns null.
                if (id >= 0 && id < list.Items.Count)
                {
                    list.SelectedIndex = id;           
                    return (list.Items[id] as Item).Obj;
                }
            }catch(Exception ex) { Logger.Error(ex.Message); }
            return null;
        }

        public void Select(object obj)
        {
            try
            {
                list.ClearSelected();
                for(int i = 0; i < list.Items.Count; i++)
                {
                    object o = (list.Items[i] as Item).Obj;
                    // The static Equals treats two nulls as equal, so a null argument selects the
                    // first entry whose object is null.
                    if (Equals(o, obj))
                    {
                        list.SelectedIndex = i;
                        return;
                    }
                }
            }catch(Exception ex) { Logger.Error(ex.Message); }            
        }

        public int Count
        {
            get => list.Items.Count;
        }

        public object SelectedItem
        {
            // Returns the wrapped object, not the Item wrapper that the list box holds.
            get => list.SelectedItem == null ? null: (list.SelectedItem as Item).Obj;
        }

        public void SetObjectList<T>(List<T> objs = null)
        {            
            try
            {
                // The old index is restored only if it still fits; for example, index 3 with a new
                // list of two objects leaves nothing selected.
                int c = list.SelectedIndex;
                if (objs == null)
                {
                    objs = new List<T>();
                }
                // ObjectType comes from the static type T, not from the objects, and is set even
                // for a null or empty list.
                ObjectType = typeof(T);
                list.Items.Clear();
                objs.ForEach(x => list.Items.Add(new Item { Parent = this, Obj = x }));
                if (list.Items.Count > 0 && c>=0 && c < list.Items.Count) 
                    list.SelectedIndex = c;
            }
            catch(Exception ex) { Logger.Error(ex.Message); }
        }

        public Type ObjectType { get; set; }

        public void AddObject()
        {
            // Passing null sender and arguments runs the same path as the button, including its
            // error logging.
            roundButton1_Click(null, null);
        }

        public void RemoveObject()
        {
            // This still asks the user to confirm through a dialog before removing the selected
            // entry.
            roundButton2_Click(null, null);
        }

        public void ClearObjectList()
        {
            // This still asks for two confirmations through dialogs before clearing.
            roundButton3_Click(null, null);
        }

        public void AddItem<T>(T obj)
        {
            AssertObjectType();
            // The object itself must be an ObjectType, a derived type included. Its run-time type
            // is tested, since the clone button passes it with T object.
            if (obj != null && !ObjectType.IsInstanceOfType(obj)) 
                throw new Exception(string.Format("Cant cast type '{0}' to type {1}", obj.GetType(), ObjectType));
            Item item = new Item { Parent = this, Obj = obj };
            this.list.Items.Add(item);
            // Selecting the new entry fires SelectedIndexChanged, which shows the object in the
            // grid before ItemAddedEvent runs.
            this.list.SelectedItem = item;
            ItemAddedEvent?.Invoke(this, obj);
            Refresh();
        }

        /// <summary>
        /// Compares wrapped objects with the static Equals and returns the first match, or -1 when
        /// none matches or an error is logged.
        /// </summary>
        public int IndexOf(object obj)
        {
            try
            {
                for (int i = 0; i < list.Items.Count; i++)
                {
                    Item item = list.Items[i] as Item;
                    if (item == null) continue;
                    if (Equals(item.Obj, obj)) return i;
                }
            }catch(Exception ex) { Logger.Error(ex.Message); }
            return -1;
        }

        /// <summary>
        /// A call with one argument binds to the single-parameter overload below, which removes
        /// the same way without the event. ItemRemovedEvent fires only when generate_event is true.
        /// </summary>
        public void RemoveItem(object o, bool generate_event = false)
        {      
            try
            {
                int i = IndexOf(o);
                if (i < 0) return;
                list.Items.RemoveAt(i);
                if (generate_event) ItemRemovedEvent?.Invoke(this, o);
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        public void ReplaceItem(object old_item, object new_item)
        {
            try
            {
                // The old selection index is taken before the swap and set back afterwards, so a
                // replaced selected entry stays selected with the new object in the same slot.
                int id = list.SelectedIndex;
                int inx = IndexOf(old_item);
                // This throw is caught below and only logged, so a missing old item leaves the
                // list unchanged.
                if (inx < 0) throw new Exception("Failed to find item in list!");
                list.Items.RemoveAt(inx);
                list.Items.Insert(inx, new Item { Parent = this, Obj = new_item });
                SelectedIndex = id;
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        public override void Refresh()
        {
            try
            {
                // Writing the selected entry back into its own slot makes the list box fetch its
                // text again, so a name changed by an edit shows. With no selection the indexer
                // throws; the try keeps base.Refresh running.
                list.Items[list.SelectedIndex] = list.SelectedItem;
            }catch(Exception ex) { Logger.Error(ex.Message); }
            base.Refresh();
        }
        private void roundButton1_Click(object sender, EventArgs e)
        {         
            try
            {
                AssertObjectType();
                // ObjectType needs a public parameterless constructor; otherwise the error is
                // logged and nothing is added.
                object o = Activator.CreateInstance(ObjectType);                
                Item item = new Item { Parent = this, Obj = o };
                this.list.Items.Add(item);
                this.list.SelectedItem = item;
                ItemAddedEvent?.Invoke(this, o);
                Refresh();
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        /// <summary>
        /// Entries are Item wrappers, so the object is found through the overload above, without
        /// the event.
        /// </summary>
        public void RemoveItem(object item)
        {
            try
            {
                RemoveItem(item, false);
            }catch(Exception ex) { Logger.Error(ex.Message); }            
        }

        private void roundButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a selection, and no dialog is shown then.
                if (list.SelectedItem == null) return;
                if (!DialogUtils.AskForConfirmation($"Do you want to remove selected item?")) return;
                object o = list.SelectedItem;
                this.list.Items.Remove(o);
                // Listeners receive the wrapped object, not the Item removed from the list box.
                ItemRemovedEvent?.Invoke(this, ((Item)o).Obj);
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        private void roundButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns before any dialog when the list is already empty; both confirmations
                // must be accepted to clear.
                if (list.Items.Count == 0) return;
                if (!DialogUtils.AskForConfirmation($"Do you want to remove ALL items???")) return;
                if (!DialogUtils.AskForConfirmation($"ARE YOU SURE???")) return;
                list.Items.Clear();
                // Individual ItemRemovedEvent calls are not raised for the cleared entries.
                ItemClearedEvent?.Invoke(this);
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (list.SelectedItem == null) return;
                Item item = list.SelectedItem as Item;
                if (item == null) return;
                // With the grid hidden through PropertyVisible, neither the grid nor
                // ItemSelectedEvent is updated on selection.
                if (_pgridVisible)
                {
                    object obj = item.Obj;
                    pgrid.SelectedObject = obj;
                    ItemSelectedEvent?.Invoke(this, obj);
                }
            }catch(Exception ex) { Logger.Error(ex.Message);}
        }

        private void roundButton4_Click(object sender, EventArgs e)
        {
            try
            {
                // Any LoadEvent subscriber replaces the built-in Load, and AfterLoadEvent is then
                // not raised by this control.
                if (LoadEvent != null)
                {
                    LoadEvent(this, null);
                    return;
                }
                Load();
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        public void Load()
        {
            try
            {
                string path = Path;
                // An empty result from the dialog ends the load with the list unchanged.
                if (path == "")
                {
                    path = DialogUtils.ShowOpenJsonFileDialog($"ObjectListEditor.OpenJsonFile");
                }
                if (path == "") return;
                // Checked only after the path is known, so a missing ObjectType still shows the
                // dialog before the error is logged.
                AssertObjectType();
                Json o = Json.ReadFromFile(path);
                // Builds List<ObjectType> at run time and calls JsonUtils.Read for that type
                // through reflection, since ObjectType is known only as a Type value.
                Type t = typeof(List<>).MakeGenericType(ObjectType);
                var method = typeof(JsonUtils).GetMethod("Read", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(t);
                IList l = (IList)method.Invoke(null, new object[] { o, BindingFlags.Public | BindingFlags.Instance });
                // The list is cleared only after the file has been read and converted, so a failed
                // read leaves the old entries in place.
                list.Items.Clear();
                foreach(object obj in l)
                {
                    list.Items.Add(new Item { Parent = this, Obj = obj });
                }
                // Selecting the first entry shows it in the grid when it is visible.
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                AfterLoadEvent?.Invoke(this, null);
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        private void roundButton5_Click(object sender, EventArgs e)
        {
            try
            {
                // As with loading, any SaveEvent subscriber replaces the built-in Save, and
                // AfterSaveEvent and the info message are then not produced here.
                if (SaveEvent != null)
                {
                    SaveEvent(this, null);
                    return;
                }
                Save();
            }catch(Exception ex) { Logger.Error(ex.Message); }
        }

        public void Save()
        {
                try
                {
                string path = Path;
                // An empty dialog result ends the save without writing a file.
                if (path == "")
                {
                    path = DialogUtils.ShowSaveJsonFileDialog($"ObjectListEditor.SaveJsonFile");
                }
                if (path == "") return;
                Json o = new Json();
                // Entry i is written under index i of the JSON root, in list order; ObjectType is
                // not needed here.
                for (int i = 0; i < list.Items.Count; i++)
                {
                    JsonUtils.Write(o[i], (list.Items[i] as Item).Obj, BindingFlags.Public | BindingFlags.Instance);
                }
                o.Save(path);
                AfterSaveEvent?.Invoke(this, null);
                DialogUtils.ShowInfoMsg($"Json file saved!\n{path}");
            }
            catch (Exception ex) { Logger.Error(ex.Message); }
        }

        public void HideButtonPanel()
        {
            panelButtons.Visible = false;
        }
        public void ShowButtonPanel()
        {
            panelButtons.Visible = true;
        }

        private void pgrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Runs after each grid edit so that a changed property feeding the entry's text shows
            // in the list.
            Refresh();
        }

        private void lbItems_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (list.SelectedItem == null) return;
                var obj = (list.SelectedItem as Item).Obj;
                // When true, the object is edited in a modal FormObjectEditor and
                // ItemDoubleClickEvent is not raised; when false, only the event is raised.
                if (ObjectEditOnDoubleClick)
                {
                    new FormObjectEditor(obj).ShowDialog();
                    // The same slot reassignment as in Refresh, so text changed in the editor
                    // shows once the dialog closes.
                    list.Items[list.SelectedIndex] = list.SelectedItem;
                }
                else ItemDoubleClickEvent?.Invoke(this, obj);
            } catch (Exception ex) { Logger.Error(ex.Message); }
        }

        private void bt_Clone_Click(object sender, EventArgs e)
        {
            try
            {
                object o = list.SelectedItem;
                if (o == null) return;
                // Calls JsonUtils.Clone for ObjectType through reflection; AddItem then selects
                // the copy and raises ItemAddedEvent.
                object clone = typeof(JsonUtils).GetMethod("Clone", BindingFlags.Static | BindingFlags.Public).MakeGenericMethod(ObjectType).Invoke(null, new object[] { (o as Item).Obj });
                AddItem(clone);
            }
            catch (Exception ex) { DialogUtils.ShowErr(ex, true); }
        }

        /// <summary>
        /// Only raises ReloadEvent with the click's arguments; the button stays hidden unless
        /// ReloadButtonVisible is set.
        /// </summary>
        private void bt_Reload_Click(object sender, EventArgs e)
        {
            try
            {
                ReloadEvent?.Invoke(this, e);
            }
            catch(Exception ex) { DialogUtils.ShowErr(ex, true); }
        }

    }
}
