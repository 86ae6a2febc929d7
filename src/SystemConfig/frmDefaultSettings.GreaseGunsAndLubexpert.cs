#region Using Directives

using System;
using System.Windows.Forms;

using UltraWave_Suite.Base_Classes;

#endregion

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmDefaultSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is created only when the designer needs one, so it may be
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ListView events

        /// <summary>
        /// Moves the selected test grease one place down. SelectedItems[0] is read without a count
        /// check, so at least one item must be selected when this runs.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // check, if the selected test grease is the last one. If so, nothing is done
            if (listViewGrease.SelectedItems[0].Index == listViewGrease.Items.Count - 1)
            {
                return;
            }

            // store the index of the selected test grease...
            int iIndex = listViewGrease.SelectedItems[0].Index;

            // ... and the test grease itself
            ListViewItem selectedItem = listViewGrease.Items[iIndex];

            // move the test grease within the list displayed:
            // - do not redraw anything until all operations are done
            listViewGrease.BeginUpdate();

            // - remove the test grease from the current position
            listViewGrease.Items.RemoveAt(iIndex);

            // - and insert the grease at the new position
            listViewGrease.Items.Insert((iIndex + 1), selectedItem);

            // - set the selection again to the moved test grease
            selectedItem.Selected = true;

            // - update the displayed content
            listViewGrease.EndUpdate();

            // ensure the selected test grease will be visible
            listViewGrease.EnsureVisible(listViewGrease.SelectedItems[0].Index);

            // give the focus to the list of test greases
            listViewGrease.Focus();

            // check, if the moved test grease and the previous one already have alexpert_id (that means, it exists in the database)
            if (listViewGrease.Items[iIndex].Tag != null)
            {
                // the reordering must also be stored in the database. Therefore we add the items the list of items to update (if they are not already added)
                if (!listGreaseToUpdate.Contains(listViewGrease.Items[iIndex]))
                {
                    // The item at iIndex is the one that was displaced upward.
                    listGreaseToUpdate.Add(listViewGrease.Items[iIndex]);
                }
            }

            // Both items swapped by the move are queued, because both changed position. For
            // example, moving index 2 down swaps the items now at 2 and 3. Items without a Tag are
            // skipped. Contains keeps each item in the update list only once.
            if (listViewGrease.Items[iIndex + 1].Tag != null)
            {
                if (!listGreaseToUpdate.Contains(listViewGrease.Items[iIndex + 1]))
                {
                    listGreaseToUpdate.Add(listViewGrease.Items[iIndex + 1]);
                }
            }
        }

        #endregion

        #region Lubexpert Mode Handler

        /// <summary>
        /// In lubrication-only mode, only the nodes keyed 0x0222 and 0x0903 stay visible. Every
        /// other node is unchecked and hidden. Leaving the mode makes the other nodes visible
        /// again, but their checked state is not restored.
        /// </summary>
        private void checkBoxLubexpertMode_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxLubexpertMode.CheckState == CheckState.Checked)
            {
                for (int i = 0; i < utBasic.Nodes.Count; i++)
                {
                    if ((utBasic.Nodes[i].Key == "0x0206") || (utBasic.Nodes[i].Key == "0x0207") || (utBasic.Nodes[i].Key == "0x0209") || (utBasic.Nodes[i].Key == "0x0C02") || (utBasic.Nodes[i].Key == "0x0A00"))
                    {
                        utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                        utBasic.Nodes[i].Visible = false;
                    }
                    else
                    {
                        if ((utBasic.Nodes[i].Key != "0x0222") && (utBasic.Nodes[i].Key != "0x0903"))
                        {
                            utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                            utBasic.Nodes[i].Visible = false;
                        }
                    }
                    if (utBasic.Nodes[i].Key == "0x0C01")
                    {
                        utBasic.Nodes[i].Text = "AC1";
                    }
                }
            }
            else
            {
                for (int i = 0; i < utBasic.Nodes.Count; i++)
                {
                    // These five keys stay unchecked and hidden in both modes, so they are never
                    // offered in this dialog.
                    if ((utBasic.Nodes[i].Key == "0x0206") || (utBasic.Nodes[i].Key == "0x0207") || (utBasic.Nodes[i].Key == "0x0209") || (utBasic.Nodes[i].Key == "0x0C02") || (utBasic.Nodes[i].Key == "0x0A00"))
                    {
                        utBasic.Nodes[i].CheckedState = CheckState.Unchecked;
                        utBasic.Nodes[i].Visible = false;
                    }
                    else
                    {
                        if ((utBasic.Nodes[i].Key != "0x0222") || (utBasic.Nodes[i].Key != "0x0903"))
                        {
                            utBasic.Nodes[i].Visible = true;
                        }
                    }
                    // The 0x0C01 node gets the same caption in both branches, so the text does not
                    // depend on the mode.
                    if (utBasic.Nodes[i].Key == "0x0C01")
                    {
                        utBasic.Nodes[i].Text = "AC1";
                    }
                }
            }
        }
        #endregion

        #region Grease Gun Events

        /// <summary>
        /// Adds a grease gun to the list and queues it for insertion. The name is checked first,
        /// then the amount. Only the first failing check shows a message.
        /// </summary>
        private void btn_addGreaseGun_Click(object sender, EventArgs e)
        {
            if (tbGreaseGunName.Text == String.Empty)
            {
                MessageBox.Show(_ResManager.GetString("String14", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbGreaseGunName.Focus();
            }
            else if ((tfAmountGreaseHalfStrokeForGun.Value == null) || (Convert.ToDouble(tfAmountGreaseHalfStrokeForGun.Value) == 0))
            {
                // A zero amount is rejected here. A negative amount passes this check but fails
                // the condition below, so nothing is added and no message is shown.
                MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                tfAmountGreaseHalfStrokeForGun.Focus();
            }
            
            else if ((tbGreaseGunName.Text != String.Empty) && (tfAmountGreaseHalfStrokeForGun.Value != null) && (Convert.ToDouble(tfAmountGreaseHalfStrokeForGun.Value) > 0))
            {
                // check, if a grease gun with the given name already exists. If so, error message will be displayed
                if (listViewGreaseGun.Items.ContainsKey(tbGreaseGunName.Text))
                {
                    MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbGreaseGunName.Focus();
                    return;
                }
                                                  
                // -------------------------------
                // The grease gun name can be used ------------------------------------------------------------------
                // -------------------------------------------------------------------------------------------------
                // -------------------------------------------------------------------------------------------------

                // cretae a new entry for the grease gun ListView
                ListViewItem itemToAdd = new ListViewItem();
                itemToAdd.Text = tbGreaseGunName.Text;
                // The Name must match the text. ContainsKey and the Items[name] indexer rely on
                // it, both here and when editing.
                itemToAdd.Name = tbGreaseGunName.Text;

                listViewGreaseGun.Items.Add(itemToAdd);

                // create a new grease gun object for use by the database
                GreaseGun.GreaseGun greaseGunToAdd = new GreaseGun.GreaseGun(null, itemToAdd.Name, itemToAdd.Index, ConvertGreaseValue(Convert.ToDouble(tfAmountGreaseHalfStrokeForGun.Value), true, false));
                // Every handler below reads the gun object back from the Tag. An item without a
                // Tag is skipped by the reorder, delete and selection logic.
                itemToAdd.Tag = greaseGunToAdd;

                // need to add item to the list of grease guns to add, otherwise the dat wont be inserted into the database
                listGreaseGunToAdd.Add(itemToAdd);

                // set the selection to the new grease gun
                listViewGreaseGun.Items[itemToAdd.Name].Selected = true;
                listViewGreaseGun.EnsureVisible(listViewGreaseGun.Items.IndexOf(itemToAdd));

                // clear the textbox without removing the focus
                tbGreaseGunName.Clear();
                listViewGreaseGun.Focus();
            }
        }

        /// <summary>
        /// Moves the selected grease gun one place up. The first item is left unchanged. A
        /// selection is required because SelectedItems[0] is read directly.
        /// </summary>
        private void btn_moveUpGreaseGun_Click(object sender, EventArgs e)
        {
            // check, if the selected grease gun is the first one. If so, nothing is done
            if (listViewGreaseGun.SelectedItems[0].Index == 0)
            {
                return;
            }

            // store the index of the selected grease gun...
            int iIndex = listViewGreaseGun.SelectedItems[0].Index;

            // ... and the grease gun itself
            ListViewItem selectedItem = listViewGreaseGun.Items[iIndex];

            // move the grease gun within the list displayed
            listViewGreaseGun.BeginUpdate();
            listViewGreaseGun.Items.RemoveAt(iIndex);                           // first, remove the grease gun from the current position
            listViewGreaseGun.Items.Insert((iIndex - 1), selectedItem);         // then insert into the new position
            selectedItem.Selected = true;                                       // select the moved grease gun
            listViewGreaseGun.EndUpdate();                                      // updates the displayed content

            // ensure the selected grease gun will be visible
            listViewGreaseGun.EnsureVisible(listViewGreaseGun.SelectedItems[0].Index);

            // give the grease guns list the focus
            listViewGreaseGun.Focus();

            // update the order of the grease gun and store in generated list of grease guns to update
            if (listViewGreaseGun.Items[iIndex - 1].Tag != null)
            {
                GreaseGun.GreaseGun ggTemp = listViewGreaseGun.Items[iIndex - 1].Tag as GreaseGun.GreaseGun;
                // After the swap, the item at iIndex - 1 is the one that moved. Its order becomes
                // its new index. For example, moving index 3 up gives it order 2.
                ggTemp.GreaseGunOrder = selectedItem.Index;

                // set the move up button for the grease guns list
                btn_moveUpGreaseGun.Enabled = (ggTemp.GreaseGunOrder > 1);

                if (ggTemp != null)
                {
                    if (ggTemp.GreaseGunID != null)
                    {
                        // check, if there is already this grease gun in the list of grease guns to update
                        if (!listGreaseGunToUpdate.Contains(listViewGreaseGun.Items[iIndex - 1]))
                        {
                            // add the grease gun to the list of grease guns that must be updated
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex - 1]);
                        }
                        else
                        {
                            // re-add the grease gun to ensure it is at the end of the list
                            listGreaseGunToUpdate.Remove(listViewGreaseGun.Items[iIndex - 1]);
                            // Removing and re-adding moves the entry to the end of the list. The
                            // list order then matches the order of the user's latest changes.
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex - 1]);
                        }
                    }
                    else
                    {
                        // re-add the grease gun to ensure it is at the end of the list
                        listGreaseGunToAdd.Remove(listViewGreaseGun.Items[iIndex - 1]);
                        // A gun with a null ID has not been saved yet, so it stays in the add list
                        // instead of the update list. Only its position in that list changes.
                        listGreaseGunToAdd.Add(listViewGreaseGun.Items[iIndex - 1]);
                    }
                }
            }
            if (listViewGreaseGun.Items[iIndex].Tag != null)
            {
                GreaseGun.GreaseGun ggTemp = listViewGreaseGun.Items[iIndex].Tag as GreaseGun.GreaseGun;
                // The gun pushed down by the swap now sits at iIndex and takes that index as its
                // order. Both guns' stored orders therefore stay equal to their list positions.
                ggTemp.GreaseGunOrder = iIndex;

                if (ggTemp != null)
                {
                    if (ggTemp.GreaseGunID != null)
                    {
                        // check, if there is already this grease gun in the list of grease guns to update
                        if (!listGreaseGunToUpdate.Contains(listViewGreaseGun.Items[iIndex]))
                        {
                            // add the grease gun to the list of grease guns that must be updated
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex]);
                        }
                        else
                        {
                            // re-add the grease gun to ensure it is at the end of the list
                            listGreaseGunToUpdate.Remove(listViewGreaseGun.Items[iIndex]);
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex]);
                        }
                    }
                    else
                    {
                        // re-add the grease gun to ensure it is at the end of the list
                        listGreaseGunToAdd.Remove(listViewGreaseGun.Items[iIndex]);
                        listGreaseGunToAdd.Add(listViewGreaseGun.Items[iIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of move up. The selected gun moves one place down, and the last item is left
        /// unchanged.
        /// </summary>
        private void btn_moveDownGreaseGun_Click(object sender, EventArgs e)
        {
            // check, if the selected grease gun is the last one. If so, nothing is done
            if (listViewGreaseGun.SelectedItems[0].Index == listViewGreaseGun.Items.Count - 1)
            {
                return;
            }

            // store the index of the selected grease gun...
            int iIndex = listViewGreaseGun.SelectedItems[0].Index;

            // ... and the grease gun itself
            ListViewItem selectedItem = listViewGreaseGun.Items[iIndex];

            // move the grease gun within the list displayed:
            // - do not redraw anything until all operations are done
            listViewGreaseGun.BeginUpdate();

            // - remove the grease gun from the current position
            listViewGreaseGun.Items.RemoveAt(iIndex);

            // - and insert the grease gun at the new position
            listViewGreaseGun.Items.Insert((iIndex + 1), selectedItem);

            // - set the selection again to the moved grease gun
            selectedItem.Selected = true;

            // - update the displayed content
            listViewGreaseGun.EndUpdate();

            // ensure the selected grease gun will be visible
            listViewGreaseGun.EnsureVisible(listViewGreaseGun.SelectedItems[0].Index);

            // give the focus to the list of grease guns
            listViewGreaseGun.Focus();

            // update the order of the grease gun and store in generated list of grease guns to update
            if (listViewGreaseGun.Items[iIndex + 1].Tag != null)
            {
                GreaseGun.GreaseGun ggTemp = listViewGreaseGun.Items[iIndex + 1].Tag as GreaseGun.GreaseGun;
                // The moved gun is now at iIndex + 1. For example, moving index 2 down gives it
                // order 3.
                ggTemp.GreaseGunOrder = selectedItem.Index;

                // set the move up button for the grease guns list
                btn_moveUpGreaseGun.Enabled = (ggTemp.GreaseGunOrder > 1);

                if (ggTemp != null)
                {
                    if (ggTemp.GreaseGunID != null)
                    {
                        // check, if there is already this grease gun in the list of grease guns to update
                        if (!listGreaseGunToUpdate.Contains(listViewGreaseGun.Items[iIndex + 1]))
                        {
                            // add the grease gun to the list of grease guns that must be updated
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex + 1]);
                        }
                        else
                        {
                            // re-add the grease gun to ensure it is at the end of the list
                            listGreaseGunToUpdate.Remove(listViewGreaseGun.Items[iIndex + 1]);
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex + 1]);
                        }
                    }
                    else
                    {
                        // remove the grease gun to add from the list ...
                        listGreaseGunToAdd.Remove(listViewGreaseGun.Items[iIndex + 1]);

                        // ... and re-add the grease gun to ensure it is at the end of the list
                        listGreaseGunToAdd.Add(listViewGreaseGun.Items[iIndex + 1]);
                    }
                }
            }

            if (listViewGreaseGun.Items[iIndex].Tag != null)
            {
                GreaseGun.GreaseGun ggTemp = listViewGreaseGun.Items[iIndex].Tag as GreaseGun.GreaseGun;
                // The gun that moved up into iIndex takes that index as its order.
                ggTemp.GreaseGunOrder = iIndex;

                if (ggTemp != null)
                {
                    if (ggTemp.GreaseGunID != null)
                    {
                        // check, if there is already this grease gun in the list of grease guns to update
                        if (!listGreaseGunToUpdate.Contains(listViewGreaseGun.Items[iIndex]))
                        {
                            // add the grease gun to the list of grease guns that must be updated
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex]);
                        }
                        else
                        {
                            // re-add the grease gun to ensure it is at the end of the list
                            listGreaseGunToUpdate.Remove(listViewGreaseGun.Items[iIndex]);
                            listGreaseGunToUpdate.Add(listViewGreaseGun.Items[iIndex]);
                        }
                    }
                    else
                    {
                        // remove the grease gun to add from the list ...
                        listGreaseGunToAdd.Remove(listViewGreaseGun.Items[iIndex]);

                        // ... and re-add the grease gun to ensure it is at the end of the list
                        listGreaseGunToAdd.Add(listViewGreaseGun.Items[iIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected gun only when exactly one item is selected.
        /// </summary>
        private void btn_deleteGreaseGun_Click(object sender, EventArgs e)
        {
            // check, if exactly one grease gun is selected
            if (listViewGreaseGun.SelectedItems.Count == 1)
            {
                // store the index of the selected grease gun
                int iIndex = listViewGreaseGun.SelectedItems[0].Index;

                // if the user selected an exisiting grease gun, this grease gun must be added to the list of grease guns to delete
                // and deleted from the database later on. A grease gun that was only added before is just removed from the
                // list of grease guns to add
                if (listViewGreaseGun.SelectedItems[0].Tag != null)
                {
                    GreaseGun.GreaseGun ggToDel = listViewGreaseGun.SelectedItems[0].Tag as GreaseGun.GreaseGun;

                    if (ggToDel != null)
                    {
                        if (ggToDel.GreaseGunID != null)
                        {
                            // first, we have to check, if the grease gun is referenced. If so, the grease gun must not be deleted
                            if (_GreaseGunManager.IsGreaseGunReferenced(Convert.ToInt32(ggToDel.GreaseGunID)))
                            {
                                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // add the grease gun to the list of grease guns to delete
                            listGreaseGunToDelete.Add(listViewGreaseGun.SelectedItems[0]);

                            // remove the grease gun from the list of grease guns to update if present there
                            if (listGreaseGunToUpdate.Contains(listViewGreaseGun.SelectedItems[0]))
                            {
                                listGreaseGunToUpdate.Remove(listViewGreaseGun.SelectedItems[0]);
                            }
                        }
                        else
                        {
                            // remove the grease gun from the list of grease guns to add
                            listGreaseGunToAdd.Remove(listViewGreaseGun.SelectedItems[0]);
                        }
                    }
                }

                // remove the grease gun from the displayed list
                listViewGreaseGun.BeginUpdate();
                listViewGreaseGun.Items.Remove(listViewGreaseGun.SelectedItems[0]);

                // if the last grease gun in the list has been deleted, select the previous one
                if (listViewGreaseGun.Items.Count > iIndex)
                {
                    listViewGreaseGun.Items[iIndex].Selected = true;
                    listViewGreaseGun.EnsureVisible(iIndex);
                }
                else if ((listViewGreaseGun.Items.Count == iIndex) && (listViewGreaseGun.Items.Count > 0))
                {
                    listViewGreaseGun.Items[iIndex - 1].Selected = true;
                    listViewGreaseGun.EnsureVisible(iIndex - 1);
                }
                else if (listViewGreaseGun.Items.Count == 0)
                {
                    // When the list becomes empty, the name box is cleared so it does not keep
                    // showing the deleted gun.
                    tbGreaseGunName.Clear();
                }

                listViewGreaseGun.EndUpdate();
                listViewGreaseGun.Focus();
            }
        }

        /// <summary>
        /// Renames the selected gun and replaces its amount. An empty name leaves everything
        /// unchanged. SelectedItems[0] is read, so a selection is required.
        /// </summary>
        private void btn_editGreaseGun_Click(object sender, EventArgs e)
        {
            // check, if a grease gun name was typed in 
            if (tbGreaseGunName.Text != String.Empty)
            {
                // check, if the grease gun to save is already included in the list of grease guns
                if (listViewGreaseGun.Items.ContainsKey(tbGreaseGunName.Text) && listViewGreaseGun.Items[tbGreaseGunName.Text] != listViewGreaseGun.SelectedItems[0])
                {
                    // the same grease gun is already in the list, so we show an error message to the user.
                    MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbGreaseGunName.Focus();
                    return;
                }

                if ((tfAmountGreaseHalfStrokeForGun.Value == null) || (Convert.ToDouble(tfAmountGreaseHalfStrokeForGun.Value) == 0))
                {
                    MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tfAmountGreaseHalfStrokeForGun.Focus();
                    return;
                }

                // ------------------------
                // greaseGun is not in list
                // ------------------------

                ListViewItem grease = listViewGreaseGun.Items[listViewGreaseGun.SelectedItems[0].Index];

                // update the listView to show the old or new greaseGun name
                listViewGreaseGun.BeginUpdate();
                listViewGreaseGun.SelectedItems[0].Text = tbGreaseGunName.Text;
                // The Name is updated together with the text, so later duplicate checks use the
                // new name.
                listViewGreaseGun.SelectedItems[0].Name = tbGreaseGunName.Text;
                listViewGreaseGun.EndUpdate();


                // ensure the selected greaseGun will be visible
                listViewGreaseGun.EnsureVisible(listViewGreaseGun.SelectedItems[0].Index);

                // give the grease guns list the focus
                listViewGreaseGun.Focus();

                // update the grease gun object with the new name, order and amount of grease
                if (listViewGreaseGun.SelectedItems[0].Tag != null)
                {
                    GreaseGun.GreaseGun ggTemp = listViewGreaseGun.SelectedItems[0].Tag as GreaseGun.GreaseGun;

                    if (ggTemp != null)
                    {
                        ggTemp.GreaseGunName = tbGreaseGunName.Text;
                        ggTemp.GreaseGunOrder = listViewGreaseGun.SelectedItems[0].Index;
                        double? oldAmountGreasegun = ggTemp.AmountOfGreaseHalfStroke;
                        // The amount is always taken from the amount field. It is stored in the
                        // same converted form used when adding a gun.
                        ggTemp.AmountOfGreaseHalfStroke = ConvertGreaseValue(Convert.ToDouble(tfAmountGreaseHalfStrokeForGun.Value), true, false);

                        // check if it is a new grease gun that needs a fixed amount of grease
                        if ((oldAmountGreasegun == null || Convert.ToDouble(oldAmountGreasegun) == 0))
                        {
                            if (!_listGreaseGunFixedAmountOfGrease.Exists(g => g.GreaseGunID == ggTemp.GreaseGunID))
                            {
                                _listGreaseGunFixedAmountOfGrease.Add(ggTemp);
                            }
                        }
                    }
                }

                // now check, if the grease gun is already in the list of grease guns to add or to update. If so, it is re-added to that list
                // (a new grease gun has no id yet: it is saved with the changed values, not updated).
                // if not, it is added to the list of grease guns to update.
                if (listGreaseGunToAdd.Contains(grease))
                {
                    listGreaseGunToAdd.Remove(grease);
                    listGreaseGunToAdd.Add(listViewGreaseGun.SelectedItems[0]);
                }
                else if (listGreaseGunToUpdate.Contains(grease))
                {
                    listGreaseGunToUpdate.Remove(grease);
                    listGreaseGunToUpdate.Add(listViewGreaseGun.SelectedItems[0]);
                }
                else
                {
                    // add the edited grease gun to the list of grease guns to update
                    listGreaseGunToUpdate.Add(listViewGreaseGun.SelectedItems[0]);
                }
            }
        }

        /// <summary>
        /// Copies the selected gun into the edit fields and sets which buttons are enabled. With no
        /// selection or several selected items, the fields and buttons are left unchanged.
        /// </summary>
        private void listViewGreaseGun_SelectedIndexChanged(object sender, EventArgs e)
        {
            // check, if exactly one grease gun is selected and it carries a grease gun object
            if (listViewGreaseGun.SelectedItems.Count == 1 && listViewGreaseGun.SelectedItems[0].Tag != null)
            {
                // show the name of the grease gun in the textbox
                GreaseGun.GreaseGun ggTemp = listViewGreaseGun.SelectedItems[0].Tag as GreaseGun.GreaseGun;
                if (ggTemp != null)
                {
                    tbGreaseGunName.Text = ggTemp.GreaseGunName;
                    tfAmountGreaseHalfStrokeForGun.Value = ConvertGreaseValue(Convert.ToDouble(ggTemp.AmountOfGreaseHalfStroke), false, false);

                    // Guns with default status cannot be deleted, edited or moved, so all four
                    // buttons are disabled.
                    if (ggTemp.GreaseGunStatus == GreaseGun.GreaseGun.GreaseGunStatusEnum.gsDefault)
                    {
                        // deactivate buttons
                        btn_deleteGreaseGun.Enabled = false;
                        btn_editGreaseGun.Enabled = false;
                        btn_moveDownGreaseGun.Enabled = false;
                        btn_moveUpGreaseGun.Enabled = false;
                    }
                    else
                    {
                        // activate buttons
                        btn_deleteGreaseGun.Enabled = true;
                        btn_editGreaseGun.Enabled = true;
                        btn_moveDownGreaseGun.Enabled = true;
                        // Move up is only enabled when the order is above 1, using the same rule
                        // as the move handlers.
                        btn_moveUpGreaseGun.Enabled = (ggTemp.GreaseGunOrder > 1);

                    }
                }
            }
        }

        #endregion
    }
}
