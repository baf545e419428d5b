/*
 * Keeps a CommOp data list and a WinForms ListView in step: each row stands for the list item at
 * the same index, and every edit changes the data list first and then rebuilds or redraws the row
 * at that index. Copy, paste and paste-enable checks share one static clipboard list across all
 * instances. Column widths travel with the data list: UpdateColumnWidth and LoadFromFile apply
 * stored widths to the view, and SaveToFile or an autofit pass stores the view's widths back.
 * RuleListView keeps each row's Checked state tied to the rule's Enabled flag, and UpdateList
 * copies the checks back into the rules.
 */
using System;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Security;
using System.Net.NetworkInformation;
using CommOp;
using CommOp.Lib;
using IniObj = CommOp.Lib.NativeMethodWrappers;
using ComTimer = System.Timers.Timer;
using SystemTimer = System.Threading.Timer;
using DaldeTix.Controller.Devices;
using DaldeTix.Controller.Devices.EndDevice;
using DaldeTix.Controller.Devices.EndDeviceHost;
using DaldeTix.Lib;
using NLog;

namespace DaldeTix
{
    /// <summary>
    /// Rows are matched to data items purely by index, so the list and the view must hold the same
    /// items in the same order; a change made to only one side shifts every later row out of step.
    /// </summary>
    public class DataListView
    {
        /// <summary>
        /// Both fields start as empty placeholder objects, so the parameterless constructor leaves
        /// an unbound view; the other constructor or the properties replace them.
        /// </summary>
        protected CommOp.Data.BaseList mDataList = new CommOp.Data.BaseList();
        protected System.Windows.Forms.ListView mListView = new System.Windows.Forms.ListView();

        /// <summary>
        /// Static, so the clipboard is shared by every instance in the process; Copy, Paste and
        /// IsPasteEnable read and write only CopiedCommonDataItems.
        /// </summary>
        protected static CommOp.Data.BaseList CopiedCommonDataItems = new CommOp.Data.BaseList();
        protected static CommOp.Data.BaseList CopiedLinkDataItems = new CommOp.Data.BaseList();
        protected static CommOp.Data.BaseList CopiedCustomizedDataItems = new CommOp.Data.BaseList();

        public DataListView()
        {
        }

        /// <summary>
        /// Binds the list and view as given without creating rows; call FillList to build them.
        /// </summary>
        public DataListView(CommOp.Data.BaseList list, ListView view)
        {
            mDataList = list;
            mListView = view;
        }


        public CommOp.Data.BaseList DataList
        {
            get
            {
                return mDataList;
            }
            set { mDataList = value; }
        }

        public System.Windows.Forms.ListView ListView
        {
            get
            {
                return mListView;
            }
            set { mListView = value; }
        }

        public void DeselectItems()
        {
            ListView.SelectedIndices.Clear();
        }

        /// <summary>
        /// The new item's row index is the new count minus one, e.g. with 3 items before, the item
        /// and its row land at index 3; the row is redrawn, selected by RefreshItem and scrolled
        /// into view.
        /// </summary>
        public void AppendItem(CommOp.Data.BaseData data)
        {
            mDataList.AppendItem(data);
            int nIndex = mDataList.GetItemCount() - 1;
            AddItem(nIndex);
            RefreshItem(mListView.Items[nIndex], data);
            mListView.EnsureVisible(nIndex);
        }

        /// <summary>
        /// Appends the row at the end of the view, so it matches the data only when index is the
        /// last item; FillList and AppendItem call it in that order.
        /// </summary>
        protected virtual ListViewItem AddItem(int index)
        {
            CommOp.Data.BaseData data = mDataList.GetItem(index);
            string[] str = data.GetItemStrings();
            ListViewItem item = new ListViewItem(str);
            mListView.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Inserts the row at index and reads the item from the data list, so the data must already
        /// have been inserted there.
        /// </summary>
        protected virtual ListViewItem LVInsertItem(int index)
        {
            CommOp.Data.BaseData data = mDataList.GetItem(index);
            string[] str = data.GetItemStrings();
            ListViewItem item = new ListViewItem(str);
            mListView.Items.Insert(index, item);
            return item;
        }

        /// <summary>
        /// id must already exist in both the data list and the view; the data is replaced first,
        /// then the row is redrawn from it and selected.
        /// </summary>
        public void ReplaceItem(int id, CommOp.Data.BaseData data)
        {
            mDataList.ReplaceItem(id, data);
            RefreshItem(mListView.Items[id], data);
            mListView.EnsureVisible(id);
        }

        /// <summary>
        /// Returns at once with no selection; only Yes deletes, while No and Cancel both leave the
        /// items.
        /// </summary>
        public void DeleteItem()
        {
            if (mListView.SelectedItems.Count == 0)
            {
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete selected items?", "N-Button Pro",
                    System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                DeleteItems();
            }//if
        }

        /// <summary>
        /// The count is captured before the loop because removing rows shrinks the selection. Each
        /// pass removes the first remaining selected index, since later rows shift down after a
        /// removal, e.g. selected rows 2 and 5 become row 2 removed, then the old row 5, now at 4.
        /// </summary>
        public void DeleteItems()
        {
            int index = -1;
            int length = mListView.SelectedIndices.Count;

            for (int i = 0; i < length; i++)
            {
                index = mListView.SelectedIndices[0];
                mDataList.DeleteItem(index);
                mListView.Items.RemoveAt(index);
            }

            if (mListView.Items.Count == index)
            {
                index--;
            }
        }

        /// <summary>
        /// After clearing the data, FillList empties the view and reapplies column widths.
        /// </summary>
        public void DeleteAllItems()
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete all items?", "N-Button Pro",
                    System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question)
                == DialogResult.Yes)
            {
                mDataList.Clear();
                FillList();
            }//if
        }

        /// <summary>
        /// After mDataList.MoveUp the rows at index and index-1 are redrawn from the data.
        /// RefreshItem selects each row it redraws, so the row at index is deselected in between
        /// and the selection ends on index-1, e.g. row 3 selected leaves row 2 selected.
        /// </summary>
        public virtual void MoveUp()
        {
            if (!CanMoveUp())
            {
                return;
            }

            int index = GetSingleSelectedItemIndex();

            mDataList.MoveUp(index);
            RefreshItem(mListView.Items[index], mDataList.GetItem(index));
            mListView.Items[index].Selected = false;
            RefreshItem(mListView.Items[index - 1], mDataList.GetItem(index - 1));
            mListView.EnsureVisible(index);
        }

        /// <summary>
        /// Fails both for no selection (-1) and for the top row (0).
        /// </summary>
        private bool CanMoveUp()
        {
            int index = GetSingleSelectedItemIndex();
            return (index > 0);
        }

        /// <summary>
        /// With 5 rows, only indices 0 to 3 pass; -1 is excluded explicitly because it is also
        /// below the last row.
        /// </summary>
        private bool CanMoveDown(ListView list)
        {
            int index = GetSingleSelectedItemIndex();
            return index < (list.Items.Count - 1) && index != -1;
        }

        /// <summary>
        /// Mirror of MoveUp: rows index and index+1 are redrawn and the selection ends on index+1.
        /// </summary>
        public virtual void MoveDown()
        {
            if (!CanMoveDown(mListView))
            {
                return;
            }

            int index = GetSingleSelectedItemIndex();

            mDataList.MoveDown(index);
            RefreshItem(mListView.Items[index], mDataList.GetItem(index));
            mListView.Items[index].Selected = false;
            RefreshItem(mListView.Items[index + 1], mDataList.GetItem(index + 1));
            mListView.EnsureVisible(index);

        }


        /// <summary>
        /// Rebuilds every row in list order, then applies column widths.
        /// </summary>
        public void FillList()
        {
            mListView.Items.Clear();

            for (int index = 0; index < mDataList.GetItemCount(); index++)
            {
                AddItem(index);
            }

            UpdateColumnWidth();
        }

        /// <summary>
        /// Stored widths are applied up to the smaller of the column count and the array length, so
        /// extra entries or extra columns are ignored. Without stored widths the columns are
        /// autofitted and the result is written back, so the next call takes the first branch.
        /// </summary>
        public virtual void UpdateColumnWidth()
        {
            if (mDataList.ColumnWidth != null)
            {
                int width = Math.Min(mListView.Columns.Count, mDataList.ColumnWidth.Length);

                for (int i = 0; i < width; i++)
                {
                    mListView.Columns[i].Width = mDataList.ColumnWidth[i];
                }
            }//if(mDataList.ColumnWidth != null)
            else  //autofit columns
            {
                // The last column is left out of the autosize loop. Autosized widths get a floor
                // of 90, and columns whose header contains "Content" get at least 200, e.g. 40
                // becomes 90 and a 150-wide Content column becomes 200.
                for (int i = 0; i < mListView.Columns.Count - 1; i++)
                {
                    mListView.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.ColumnContent);

                    if (mListView.Columns[i].Text.Contains("Content"))
                    {
                        if (mListView.Columns[i].Width < 200)
                        {
                            mListView.Columns[i].Width = 200;
                        }
                    }

                    if (mListView.Columns[i].Width < 90)
                    {
                        mListView.Columns[i].Width = 90;
                    }

                }//

                // The first column is capped at 200 after the floors are applied.
                if (mListView.Columns[0].Width > 200)
                {
                    mListView.Columns[0].Width = 200;
                }

                if (mDataList == null)
                {
                    return;
                }

                // The array is recreated when missing or of the wrong length, so it always ends up
                // with one entry per column before being filled.
                if (mDataList.ColumnWidth == null)
                {
                    mDataList.ColumnWidth = new int[mListView.Columns.Count];
                }//
                else if (mDataList.ColumnWidth.Length != mListView.Columns.Count)
                {
                    mDataList.ColumnWidth = new int[mListView.Columns.Count];
                }//

                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    mDataList.ColumnWidth[i] = mListView.Columns[i].Width;
                }//for

            }//else

        }

        /// <summary>
        /// Stored widths are applied whether or not the load succeeded; rows are not rebuilt here,
        /// so FillList is needed to show the loaded items.
        /// </summary>
        public virtual bool LoadFromFile(string fileName)
        {
            bool loadSucceed = mDataList.LoadFromFile(fileName);

            if (mDataList.ColumnWidth != null)
            {
                int width = Math.Min(mListView.Columns.Count, mDataList.ColumnWidth.Length);

                for (int i = 0; i < width; i++)
                {
                    mListView.Columns[i].Width = mDataList.ColumnWidth[i];
                }
            }

            return loadSucceed;
        }

        /// <summary>
        /// Captures the current view widths, including any the user dragged, into the data list
        /// before it is saved.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            mDataList.ColumnWidth = new int[mListView.Columns.Count];

            for (int i = 0; i < mListView.Columns.Count; i++)
            {
                mDataList.ColumnWidth[i] = mListView.Columns[i].Width;
            }

            return mDataList.SaveToFile(fileName);
        }

        /// <summary> Return first selected item index. (-1) means nothing selected. </summary>
        public int GetSingleSelectedItemIndex()
        {
            // SelectedIndices[0] is the first selected row, which callers treat as the single
            // selection even when several rows are selected.
            return mListView.SelectedIndices.Count > 0 ? mListView.SelectedIndices[0] : -1;
        }

        /// <summary>
        /// update list view base on certian struct
        /// </summary>
        public virtual void RefreshItem(ListViewItem item, CommOp.Data.BaseData data)
        {
            // Overwrites the existing cells in place, so the row needs at least as many subitems
            // as there are strings, which holds for rows built from the same item's strings.
            // Selecting the row here is what the move and paste methods rely on to set the
            // selection.
            string[] str = data.GetItemStrings();
            for (int i = 0; i < str.Length; i++)
            {
                item.SubItems[i].Text = str[i];
            }
            item.Selected = true;
        }


        public void Copy(System.Type type)
        {
            Copy(CopiedCommonDataItems);
        }

        /// <summary>
        /// Clearing first makes each copy replace the clipboard; items are stored in selection
        /// order as returned by each item's Copy.
        /// </summary>
        private void Copy(CommOp.Data.BaseList list)
        {
            list.Clear();

            for (int i = 0; i < ListView.SelectedIndices.Count; i++)
            {
                int ID = ListView.SelectedIndices[i];
                CommOp.Data.BaseData data = mDataList.GetItem(ID).Copy();

                list.AppendItem(data);
            }

        }

        /// <summary>
        /// Nothing happens unless at least one clipboard item is of the given type or a subclass of
        /// it.
        /// </summary>
        public void Paste(System.Type type)
        {
            if (IsPasteEnable(type))
            {
                Paste(CopiedCommonDataItems, type);
            }
        }

        /// <summary>
        /// With a selection, clipboard items are inserted at the first selected index, walking
        /// backwards so each insert pushes the earlier ones down: clipboard A,B at index 2 inserts
        /// B at 2, then A at 2, giving A,B in order. Deselecting first leaves only the pasted rows
        /// selected. Without a selection, matching items are appended in order. Non-matching items
        /// are skipped in both cases.
        /// </summary>
        private void Paste(CommOp.Data.BaseList list, System.Type type)
        {
            if (ListView.SelectedIndices.Count > 0)
            {
                int index = ListView.SelectedIndices[0];
                DeselectItems();

                for (int i = list.GetItemCount() - 1; i >= 0; i--)
                {
                    System.Type type2 = list.GetItem(i).GetType();

                    if (type2.IsSubclassOf(type) || type2 == type)
                    {
                        InsertItem(list.GetItem(i).Paste(), index);
                    }
                }
            }
            else
            {
                for (int i = 0; i < list.GetItemCount(); i++)
                {
                    System.Type type2 = list.GetItem(i).GetType();

                    if (type2.IsSubclassOf(type) || type2 == type)
                    {
                        AppendItem(list.GetItem(i).Paste());
                    }
                }
            }

        }

        /// <summary>
        /// Same placement as Paste but without a type filter; the append branch uses Copy on each
        /// item instead of Paste.
        /// </summary>
        private void Insert(CommOp.Data.BaseList list)
        {
            if (ListView.SelectedIndices.Count > 0)
            {
                int index = ListView.SelectedIndices[0];
                DeselectItems();

                for (int i = list.GetItemCount() - 1; i >= 0; i--)
                {
                    InsertItem(list.GetItem(i).Paste(), index);
                }
            }
            else
            {
                for (int i = 0; i < list.GetItemCount(); i++)
                {
                    AppendItem(list.GetItem(i).Copy());
                }
            }

        }

        /// <summary>
        /// The data list is updated before LVInsertItem because that method reads the item from the
        /// list at id.
        /// </summary>
        private void InsertItem(CommOp.Data.BaseData data, int id)
        {
            mDataList.InsertItem(id, data);
            LVInsertItem(id);
            RefreshItem(mListView.Items[id], data);
            mListView.EnsureVisible(id);
        }

        /// <summary>
        /// True when any clipboard item is of _type or derives from it; an empty clipboard gives
        /// false.
        /// </summary>
        public bool IsPasteEnable(System.Type _type)
        {
            bool enabled = false;

            for (int i = 0; i < CopiedCommonDataItems.GetItemCount(); i++)
            {
                System.Type type = CopiedCommonDataItems.GetItem(i).GetType();

                if (type.IsSubclassOf(_type) || type == _type)
                {
                    enabled = true;
                }
            }

            return enabled;
        }
    }

    /// <summary>
    /// rule listview
    /// </summary>
    public class RuleListView : DataListView
    {
        public RuleListView()
        {
        }
        /// <summary>
        /// The base parameterless constructor runs first and creates placeholder objects, which the
        /// property setters then replace.
        /// </summary>
        public RuleListView(CommOp.Data.BaseList list, ListView view)
        {
            DataList = list;
            ListView = view;
        }

        public override void MoveUp()
        {
            // Same steps as the base MoveUp with the checks inlined: none selected or top row
            // returns early.
            int index = GetSingleSelectedItemIndex();
            bool moveUp = index > 0;

            if (!moveUp)
            {
                return;
            }

            DataList.MoveUp(index);

            RefreshItem(ListView.Items[index], DataList.GetItem(index));
            // As in the base class, the old row is deselected so the selection follows the moved
            // rule.
            ListView.Items[index].Selected = false;
            RefreshItem(ListView.Items[index - 1], DataList.GetItem(index - 1));
            ListView.EnsureVisible(index);
        }

        /// <summary>
        /// Unlike the base version, the cells are cleared and re-added, so the row's cell count
        /// follows the rule's strings; the first string becomes the item text and Checked follows
        /// rule.Enabled. Data that is not a BaseRule leaves the row untouched and unselected.
        /// </summary>
        public override void RefreshItem(ListViewItem item, CommOp.Data.BaseData data)
        {
            if (data is Data.BaseRule)
            {
                Data.BaseRule rule = (Data.BaseRule)data;
                string[] content = rule.GetItemStrings();

                item.SubItems.Clear();
                item.Text = content[0];

                for (int index = 1; index < content.Length; index++)
                {
                    item.SubItems.Add(content[index]);
                }

                item.Selected = true;
                item.Checked = rule.Enabled;
            }
        }

        /// <summary>
        /// Same as the base MoveDown: the selection ends on index+1.
        /// </summary>
        public override void MoveDown()
        {
            int index = GetSingleSelectedItemIndex();
            bool moveDown = index < (ListView.Items.Count - 1) && index != -1;
            if (!moveDown)
            {
                return;
            }

            DataList.MoveDown(index);

            RefreshItem(ListView.Items[index], DataList.GetItem(index));
            ListView.Items[index].Selected = false;
            RefreshItem(ListView.Items[index + 1], DataList.GetItem(index + 1));
            ListView.EnsureVisible(index);
        }

        /// <summary>
        /// The base row is built and then the first column's text is blanked, leaving it for the
        /// check box; the row starts checked only when the item's first string is non-empty. Every
        /// item must be a Data.BaseRule, or the cast throws.
        /// </summary>
        protected override ListViewItem AddItem(int index)
        {
            string[] content = mDataList.GetItem(index).GetItemStrings();

            ListViewItem item = base.AddItem(index);
            item.Text = "";

            Data.BaseRule rule = (Data.BaseRule)DataList.GetItem(index);
            item.Checked = content[0].Length > 0;

            return item;
        }

        /// <summary>
        /// Walks the rows by index and writes each row's Checked state into the rule at the same
        /// index, so the list must hold at least as many items as the view has rows.
        /// </summary>
        public void UpdateList()
        {
            for (int i = 0; i < ListView.Items.Count; i++)
            {
                ListViewItem item = ListView.Items[i];
                Data.BaseRule rule = (Data.BaseRule)DataList.GetItem(i);
                rule.Enabled = item.Checked;
            }
        }

        /// <summary>
        /// Loads from XML only; unlike the base method, stored column widths are not applied here.
        /// </summary>
        public override bool LoadFromFile(string fileName)
        {
            return mDataList.LoadFromXmlFile(fileName);
        }


        /// <summary>
        /// Same as the base logic, except that the autofit branch fixes the first column and caps
        /// the second, so that branch needs at least two columns.
        /// </summary>
        public override void UpdateColumnWidth()
        {
            if (mDataList.ColumnWidth != null)
            {
                int width = Math.Min(mListView.Columns.Count, mDataList.ColumnWidth.Length);

                for (int i = 0; i < width; i++)
                {
                    mListView.Columns[i].Width = mDataList.ColumnWidth[i];
                }
            }//if(mDataList.ColumnWidth != null)
            else  //autofit columns
            {
                for (int i = 0; i < mListView.Columns.Count - 1; i++)
                {
                    mListView.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.ColumnContent);

                    if (mListView.Columns[i].Text.Contains("Content"))
                    {
                        if (mListView.Columns[i].Width < 200)
                        {
                            mListView.Columns[i].Width = 200;
                        }
                    }

                    if (mListView.Columns[i].Width < 90)
                    {
                        mListView.Columns[i].Width = 90;
                    }

                }//

                // This fixed 60 overrides the 90 floor the loop gave the first column; the 200 cap
                // moves to column 1.
                mListView.Columns[0].Width = 60;

                if (mListView.Columns[1].Width > 200)
                {
                    mListView.Columns[1].Width = 200;
                }

                if (mDataList == null)
                {
                    return;
                }

                // Same resize rule as the base: the array always ends up with one entry per column
                // before the widths are recorded.
                if (mDataList.ColumnWidth == null)
                {
                    mDataList.ColumnWidth = new int[mListView.Columns.Count];
                }//
                else if (mDataList.ColumnWidth.Length != mListView.Columns.Count)
                {
                    mDataList.ColumnWidth = new int[mListView.Columns.Count];
                }//

                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    mDataList.ColumnWidth[i] = mListView.Columns[i].Width;
                }//for

            }//else
        }
    }

}
