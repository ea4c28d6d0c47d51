/*
 * Shows two list views, available and selected, and lets the user move entries between them by
 * their display text and reorder the selected side. Callers first hand data to SetLists, which
 * fills availableItems with every entry of allItems whose Name is not in selectedItems. The Load
 * handler then calls UpdateLists to fill both views. After every move or reorder,
 * RefreshSelectedItems rebuilds selectedItems from the selected view's rows, matching each row's
 * text against allItems. Setting AllItems through its property alone leaves availableItems
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
   [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Form Designer Code")]
   [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1509:OpeningBracesMustNotBePrecededByBlankLine", Justification = "Form Designer Code")]
   public class DataItemDescriptorListControl : UserControl
   {
      private DataItemDiscriptorList allItems;
      private DataItemDiscriptorList selectedItems;
      private System.Windows.Forms.Button AddButton;
      private System.Windows.Forms.Button RemoveButton;
      private System.Windows.Forms.Label labelAvailable;
      private System.Windows.Forms.Label labelSelected;
      private System.Windows.Forms.ListView ListViewSelectedItems;
      private System.Windows.Forms.ListView ListViewAvailableItems;
      private System.Windows.Forms.Button UpButton;
      private System.Windows.Forms.Button DownButton;
      /// <summary>
      /// Only SetLists adds to this list and nothing here clears it, so calling SetLists twice
      /// appends the second set after the first.
      /// </summary>
      private DataItemDiscriptorList availableItems = new DataItemDiscriptorList();
      private System.ComponentModel.IContainer components = null;
      public DataItemDescriptorListControl()
      {
         InitializeComponent();
      }

      private void DataItemDescriptorListControl_Load(object sender, EventArgs e)
      {
         UpdateLists();
      }

      public DataItemDiscriptorList SelectedItems
      {
         get
         {
            return selectedItems;
         }
         set
         {
            selectedItems = value;
         }
      }

      public DataItemDiscriptorList AllItems
      {
         get
         {
            return allItems;
         }
         set
         {
            allItems = value;
         }
      }

      /// <summary>
      /// Only the text moves: a new ListViewItem is added to the selected view and the original is
      /// removed. selectedItems is rebuilt after each moved item.
      /// </summary>
      private void AddButton_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem item in ListViewAvailableItems.SelectedItems)
         {
            ListViewSelectedItems.Items.Add(item.Text);
            ListViewAvailableItems.Items.Remove(item);

            // Reselects whatever item holds focus after the removal, so the available view keeps a
            // selection for the next click or double-click.
            if (ListViewAvailableItems.FocusedItem != null)
            {
               ListViewAvailableItems.FocusedItem.Selected = true;
            }
            ListViewAvailableItems.Select();
            RefreshSelectedItems();
         }
      }

      private void RemoveButton_Click(object sender, EventArgs e)
      {
         foreach (ListViewItem item in ListViewSelectedItems.SelectedItems)
         {
            ListViewAvailableItems.Items.Add(item.Text);
            ListViewSelectedItems.Items.Remove(item);

            if (ListViewSelectedItems.FocusedItem != null)
            {
               ListViewSelectedItems.FocusedItem.Selected = true;
            }
            ListViewSelectedItems.Select();
            RefreshSelectedItems();
         }
      }

      /// <summary>
      /// Moves the focused row up one place by removing it and inserting it one index higher. For
      /// example, a row at index 2 ends up at index 1. At index 0 the order stays the same, but
      /// focus and selectedItems are still refreshed.
      /// </summary>
      private void UpButton_Click(object sender, EventArgs e)
      {
         if (ListViewSelectedItems.FocusedItem != null)
         {
            int index = ListViewSelectedItems.FocusedItem.Index;
            ListViewItem item = ListViewSelectedItems.FocusedItem;

            if (index > 0)
            {
               ListViewSelectedItems.Items.RemoveAt(index);
               ListViewSelectedItems.Items.Insert(index - 1, item);

               ListViewSelectedItems.FocusedItem = item;
               ListViewSelectedItems.FocusedItem.Selected = true;
            }
            ListViewSelectedItems.Select();
            RefreshSelectedItems();
         }
      }

      private void DownButton_Click(object sender, EventArgs e)
      {
         if (ListViewSelectedItems.FocusedItem != null)
         {
            int index = ListViewSelectedItems.FocusedItem.Index;
            ListViewItem item = ListViewSelectedItems.FocusedItem;

            // The last row cannot move down. With 4 rows, index 3 fails this test and is left
            // where it is.
            if (index < ListViewSelectedItems.Items.Count - 1)
            {
               ListViewSelectedItems.Items.RemoveAt(index);
               ListViewSelectedItems.Items.Insert(index + 1, item);

               ListViewSelectedItems.FocusedItem = item;
               ListViewSelectedItems.FocusedItem.Selected = true;
            }
            ListViewSelectedItems.Select();
            RefreshSelectedItems();
         }
      }

      private void ListViewAvailableItems_MouseDoubleClick(object sender, MouseEventArgs e)
      {
         // A double-click runs the same path as pressing the Add button.
         AddButton.PerformClick();
      }

      private void ListViewSelectedItems_DoubleClick(object sender, EventArgs e)
      {
         RemoveButton.PerformClick();
      }

      /// <summary>
      /// Rebuilds selectedItems in the order of the selected view's rows. For each row, every
      /// descriptor in allItems with the same Text is added, so two descriptors sharing a text both
      /// appear. Matching here uses Text, while SetLists matches by Name.
      /// </summary>
      private void RefreshSelectedItems()
      {
         if (selectedItems == null)
         {
            selectedItems = new DataItemDiscriptorList();
         }

         // Clearing and refilling keeps the same list instance, so a reference obtained earlier
         // from SelectedItems sees the new contents.
         selectedItems.Clear();

         foreach (ListViewItem item in ListViewSelectedItems.Items)
         {
            foreach (DataItemDiscriptor dataItem in allItems)
            {
               if (dataItem.Text == item.Text)
               {
                  selectedItems.AddItem(dataItem);
               }
            }
         }
      }

      /// <summary>
      /// The available view is filled from availableItems, not allItems, and is sorted ascending.
      /// The selected view keeps the order of selectedItems. Each view is refilled only when its
      /// guarding list is non-null.
      /// </summary>
      public void UpdateLists()
      {
         if (allItems != null)
         {
            ListViewAvailableItems.Sorting = SortOrder.Ascending;
            ListViewAvailableItems.Items.Clear();
            foreach (DataItemDiscriptor item in availableItems)
            {
               ListViewAvailableItems.Items.Add(item.Text);
            }
         }

         if (selectedItems != null)
         {
            ListViewSelectedItems.Items.Clear();
            foreach (DataItemDiscriptor item in selectedItems)
            {
               ListViewSelectedItems.Items.Add(item.Text);
            }
         }
      }

      /// <summary>
      /// Stores both lists and collects the entries of allItems not selected by Name. For example,
      /// allItems A,B,C with selectedItems B gives available A,C. When selectedItems is null, every
      /// entry of allItems becomes available. The views change only when UpdateLists runs
      /// afterwards.
      /// </summary>
      public void SetLists(DataItemDiscriptorList allItems, DataItemDiscriptorList selectedItems)
      {
         this.allItems = allItems;
         this.selectedItems = selectedItems;

         if (null != allItems)
         {
            if (null != selectedItems)
            {
               foreach (DataItemDiscriptor allItem in allItems)
               {
                  bool flag = false;

                  foreach (DataItemDiscriptor selectedItem in selectedItems)
                  {
                     // The loop keeps scanning after a match, so every selected item is compared
                     // against each entry.
                     if (selectedItem.Name == allItem.Name)
                     {
                        flag = true;
                     }
                  }

                  if (!flag)
                  {
                     availableItems.AddItem(allItem);
                  }
               }
            }
            else
            {
               foreach (DataItemDiscriptor allItem in allItems)
               {
                  availableItems.AddItem(allItem);
               }
            }
         }
      }

      public override string ToString()
      {
         return "DataItemDescriptorListControl_1.0";
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.AddButton = new System.Windows.Forms.Button();
         this.RemoveButton = new System.Windows.Forms.Button();
         this.labelAvailable = new System.Windows.Forms.Label();
         this.labelSelected = new System.Windows.Forms.Label();
         this.ListViewSelectedItems = new System.Windows.Forms.ListView();
         this.ListViewAvailableItems = new System.Windows.Forms.ListView();
         this.UpButton = new System.Windows.Forms.Button();
         this.DownButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // AddButton
         // 
         this.AddButton.Location = new System.Drawing.Point(310, 80);
         this.AddButton.Name = "AddButton";
         this.AddButton.Size = new System.Drawing.Size(76, 23);
         this.AddButton.TabIndex = 2;
         this.AddButton.Text = "IDS_Add";
         this.AddButton.UseVisualStyleBackColor = true;
         this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // RemoveButton
         // 
         this.RemoveButton.Location = new System.Drawing.Point(310, 130);
         this.RemoveButton.Name = "RemoveButton";
         this.RemoveButton.Size = new System.Drawing.Size(76, 23);
         this.RemoveButton.TabIndex = 4;
         this.RemoveButton.Text = "IDS_Remove";
         this.RemoveButton.UseVisualStyleBackColor = true;
         this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
         // 
         // labelAvailable
         // 
         this.labelAvailable.AutoSize = true;
         this.labelAvailable.Location = new System.Drawing.Point(10, 15);
         this.labelAvailable.Name = "labelAvailable";
         this.labelAvailable.Size = new System.Drawing.Size(74, 13);
         this.labelAvailable.TabIndex = 6;
         this.labelAvailable.Text = "IDS_Available";
         // 
         // labelSelected
         // 
         this.labelSelected.AutoSize = true;
         this.labelSelected.Location = new System.Drawing.Point(406, 15);
         this.labelSelected.Name = "labelSelected";
         this.labelSelected.Size = new System.Drawing.Size(73, 13);
         this.labelSelected.TabIndex = 7;
         this.labelSelected.Text = "IDS_Selected";
         // 
         // ListViewSelectedItems
         // 
         this.ListViewSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
         this.ListViewSelectedItems.Location = new System.Drawing.Point(406, 40);
         this.ListViewSelectedItems.Name = "ListViewSelectedItems";
         this.ListViewSelectedItems.Size = new System.Drawing.Size(280, 350);
         this.ListViewSelectedItems.TabIndex = 12;
         this.ListViewSelectedItems.UseCompatibleStateImageBehavior = false;
         this.ListViewSelectedItems.View = System.Windows.Forms.View.List;
         this.ListViewSelectedItems.DoubleClick += new System.EventHandler(this.ListViewSelectedItems_DoubleClick);
         // 
         // ListViewAvailableItems
         // 
         this.ListViewAvailableItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
         this.ListViewAvailableItems.Location = new System.Drawing.Point(10, 40);
         this.ListViewAvailableItems.Name = "ListViewAvailableItems";
         this.ListViewAvailableItems.Size = new System.Drawing.Size(280, 350);
         this.ListViewAvailableItems.TabIndex = 13;
         this.ListViewAvailableItems.UseCompatibleStateImageBehavior = false;
         this.ListViewAvailableItems.View = System.Windows.Forms.View.List;
         this.ListViewAvailableItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ListViewAvailableItems_MouseDoubleClick);
         // 
         // UpButton
         // 
         this.UpButton.Location = new System.Drawing.Point(310, 180);
         this.UpButton.Name = "UpButton";
         this.UpButton.Size = new System.Drawing.Size(76, 23);
         this.UpButton.TabIndex = 14;
         this.UpButton.Text = "IDS_Up";
         this.UpButton.UseVisualStyleBackColor = true;
         this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
         // 
         // DownButton
         // 
         this.DownButton.Location = new System.Drawing.Point(310, 230);
         this.DownButton.Name = "DownButton";
         this.DownButton.Size = new System.Drawing.Size(76, 23);
         this.DownButton.TabIndex = 15;
         this.DownButton.Text = "IDS_Down";
         this.DownButton.UseVisualStyleBackColor = true;
         this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
         // 
         // DataItemDescriptorListControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.DownButton);
         this.Controls.Add(this.UpButton);
         this.Controls.Add(this.ListViewAvailableItems);
         this.Controls.Add(this.ListViewSelectedItems);
         this.Controls.Add(this.labelSelected);
         this.Controls.Add(this.labelAvailable);
         this.Controls.Add(this.RemoveButton);
         this.Controls.Add(this.AddButton);
         this.Name = "DataItemDescriptorListControl";
         this.Size = new System.Drawing.Size(696, 400);
         this.Load += new System.EventHandler(this.DataItemDescriptorListControl_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
