/*
 * Gathers the values of the default-settings controls into SysConfig records and hands them to the
 * config manager in one update. If that update succeeds, it also refreshes the shared navigation
 * pin image, saves proxy settings, reloads defaults, applies tree-layout choices to the shared
 * layout settings and closes the form. After that, it always saves the current user's checked
 * sensor keys and flushes the pending grease and grease-gun changes. The grease list handlers
 * build that pending state in the listGreaseToDelete and listGreaseToUpdate queues, and
 * SaveSettings runs the queues and clears them. The drag handlers reorder nodes only within the
 * tree a drag started in, by comparing _DragSource with each tree's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using System.Resources;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;

namespace UltraWave_Suite.SystemConfig
{
    public partial class frmDefaultSettings : Form
    {
        /// <summary>
        /// Builds the settings list, saves it, and then persists sensor ownership and grease
        /// changes; callers run ValidateOwnedSensorSelection first, so at least one basic sensor is
        /// checked.
        /// </summary>
        void SaveSettings()
        {
            // Each entry pairs _CofigType with a DefaultSettings key and the control's value as a
            // string; the whole list goes to UpdateSystemSettings in one call.
            List<SysConfig> list = new List<SysConfig>();


            // A combo with no value is skipped, so that key is left out of the list rather than
            // written as empty; the same pattern repeats for every combo below.
            if (cmbDatabase.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseID, cmbDatabase.Value.ToString());
                list.Add(syConfig);
            }

            // The picture boxes carry an image ID in Tag, saved as text; the pin icon's ID is
            // parsed back to an int after the save to reload the image.
            if (upicDBIcon.Tag != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.DatabaseIconID, upicDBIcon.Tag.ToString());
                list.Add(syConfig);

            }


            if (upicPinIcon.Tag != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.NavigationPinIcon, upicPinIcon.Tag.ToString());
                list.Add(syConfig);
            }


            if (cmbNoOfSamples.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber, cmbNoOfSamples.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbWinFunction.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.WindowFuntionType, cmbWinFunction.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbGarralia170Port.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.GARRALIA170COMPort, cmbGarralia170Port.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbGarralia270Port.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.GARRALIA270COMPort, cmbGarralia270Port.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbPaperSize.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.ReportPaperSize, cmbPaperSize.Value.ToString());
                list.Add(syConfig);
            }


            if (cmbTempUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.TemperatureUnit, cmbTempUnits.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbGreaseUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.GreaseUnit, cmbGreaseUnits.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbBearingUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.BearingUnit, cmbBearingUnits.Value.ToString());
                list.Add(syConfig);
            }

            // Always added: Convert.ToInt32 turns the checkbox into 1 or 0, so the stored value is
            // "1" or "0".
            SysConfig config = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.LUBExpertMode, Convert.ToInt32(this.checkBoxLubexpertMode.Checked).ToString());
            list.Add(config);

            // Also always added, with no null check, unlike the combo-based settings.
            SysConfig syTDConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints, utbTdPoints.Value.ToString());
            list.Add(syTDConfig);

            if (cmbAccelerationUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.AccelerationUnit, cmbAccelerationUnits.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbVelocityUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.VelocityUnit, cmbVelocityUnits.Value.ToString());
                list.Add(syConfig);
            }

            if (cmbFreqUnits.Value != null)
            {
                SysConfig syConfig = new SysConfig(this._CofigType, SysConfigBusinessLogic.DefaultSettings.FrequencyUnit, cmbFreqUnits.Value.ToString());
                list.Add(syConfig);
            }

            // Everything inside this block runs only when the settings update reports success; the
            // sensor and grease saving after the block runs either way.
            if (this._ConfigManager.UpdateSystemSettings(list))
            {
                if (this.upicPinIcon.Tag != null)
                {
                    int pinPicId = -1;

                    // A Tag that is not an integer leaves BLShared.NavigationPin unchanged.
                    if (int.TryParse(this.upicPinIcon.Tag.ToString(), out pinPicId))
                    {
                        SystemImage.ImageBusinessLogic imageBL = new SystemImage.ImageBusinessLogic();
                        // Looks up the stored image by ID so the in-memory pin image matches the
                        // ID just saved; a null result also leaves the current pin as it is.
                        SystemImage.SysImage sysImage = imageBL.RetrieveImage(pinPicId);

                        if (sysImage != null)
                        {
                            BLShared.NavigationPin = sysImage.SystemImage;
                        }
                    }
                }

                //proxy settings
                ProxySetting proxSet = new ProxySetting();

                proxSet.ProxySettingsEnabled = this.ucApplyProxySettings.Checked;
                proxSet.Address = this.txtAddress.Text;
                proxSet.Port = this.txtPort.Text;
                proxSet.AuthenticationEnabled = this.ucEnableProxyAuth.Checked;

                // With authentication off, the user name, password and domain are saved as empty
                // strings, so older credentials do not stay stored.
                if (this.ucEnableProxyAuth.Checked)
                {
                    proxSet.UserName = this.txtUserName.Text;
                    proxSet.Password = this.txtPassword.Text;
                    proxSet.Domain = this.txtDomain.Text;
                }
                else
                {
                    proxSet.UserName = string.Empty;
                    proxSet.Password = string.Empty;
                    proxSet.Domain = string.Empty;
                }

                _ConfigManager.SaveProxySetting(proxSet);


                // Runs after both saves so the reloaded defaults include the values just written.
                _ConfigManager.ReloadDefaultSettings();

                #region layout settings
                // At most one connector radio button applies, checked in this order; if none is
                // checked, ConnectorStyle keeps its previous value.
                if (BLShared.LayoutSettings != null)
                {
                    if (rbNone.Checked)
                    {
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.None;
                    }

                    else if (rbDotted.Checked)
                    {
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dotted;
                    }

                    else if (rbDashed.Checked)
                    {
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Dashed;
                    }

                    else if (rbSolid.Checked)
                    {
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Solid;
                    }

                    else if (rbInsert.Checked)
                    {
                        // rbInsert maps to the Inset connector style.
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Inset;
                    }

                    else if (rbRaised.Checked)
                    {
                        BLShared.LayoutSettings.ConnectorStyle = NodeConnectorStyle.Raised;
                    }

                    // Any state other than rbLubrication being checked gives the Standard
                    // dashboard.
                    if (rbLubrication.Checked)
                    {
                        BLShared.LayoutSettings.TreeviewDashboardType = Base_Classes.LayoutConfig.TreeViewDashboardType.Lubrication;
                    }

                    else
                    {
                        BLShared.LayoutSettings.TreeviewDashboardType = Base_Classes.LayoutConfig.TreeViewDashboardType.Standard;
                    }

                }
                #endregion
                // Close is called here, but the rest of this method still runs before it returns.
                Close();
            }

            // save user assigned sensors.
            List<string> selectedBasicSoft = new List<string>();

            // Only top-level nodes are scanned; the key of each checked node is collected as an
            // owned basic sensor ID.
            for (int i = 0; i < this.utBasic.Nodes.Count; i++)
            {
                if (this.utBasic.Nodes[i].CheckedState == CheckState.Checked)
                {
                    selectedBasicSoft.Add(this.utBasic.Nodes[i].Key);
                }
            }

            List<string> selectedBasicExt = new List<string>();

            // Same scan for the external tree, giving a second, separate list.
            for (int i = 0; i < this.utExt.Nodes.Count; i++)
            {
                if (this.utExt.Nodes[i].CheckedState == CheckState.Checked)
                {
                    selectedBasicExt.Add(this.utExt.Nodes[i].Key);
                }
            }

            var um = new LoginUserManager();

            // UserID is read with .Value, so a signed-in user with a non-null ID is required here;
            // otherwise this throws.
            um.SaveUserOwnedSoftIDs(BLShared.CurrentUser.UserID.Value, selectedBasicSoft, selectedBasicExt);

            // Set by any grease or grease-gun operation below, and used only to decide whether the
            // confirmation message is shown.
            bool saved = false;
            // delete grease
            for (int i = 0; i < listGreaseToDelete.Count; i++)
            {
                // Deletes run first. Each queued item's Tag is the saved Grease whose ID is
                // removed; btnDelete_Click only queues items that have a Tag.
                _GreaseManager.DeleteGrease(Convert.ToInt32(((Grease.Grease)listGreaseToDelete[i].Tag).GreaseID));
                saved = true;
            }

            // delete grease gun
            for (int i = 0; i < listGreaseGunToDelete.Count; i++)
            {
                _GreaseGunManager.DeleteGreaseGun(Convert.ToInt32(((GreaseGun.GreaseGun)listGreaseGunToDelete[i].Tag).GreaseGunID));
                saved = true;
            }

            // update grease
            for (int i = 0; i < listGreaseToUpdate.Count; i++)
            {
                ListViewItem lvItem = listGreaseToUpdate[i];
                // The item's current Index in the list view is saved as the grease's position, so
                // a move or rename persists both the name and the order.
                _GreaseManager.UpdateGrease(Convert.ToInt32(((Grease.Grease)lvItem.Tag).GreaseID), lvItem.Text, lvItem.Index);

                saved = true;
            }

            // update grease gun.
            for (int i = 0; i < listGreaseGunToUpdate.Count; i++)
            {
                ListViewItem lvItem = listGreaseGunToUpdate[i];
                // The half-stroke amount comes from the GreaseGun stored in the item's Tag, not
                // from the amount field on the form.
                _GreaseGunManager.UpdateGreaseGun(Convert.ToInt32(((GreaseGun.GreaseGun)lvItem.Tag).GreaseGunID), lvItem.Text, lvItem.Index, Convert.ToDouble(((GreaseGun.GreaseGun)lvItem.Tag).AmountOfGreaseHalfStroke));

                saved = true;
            }

            // add new grease
            for (int i = 0; i < listViewGrease.Items.Count; i++)
            {
                // New greases are not queued: any item whose Tag is still null was added in the
                // form since the last save.
                ListViewItem lvItem = listViewGrease.Items[i];


                if (lvItem.Tag == null)
                {
                    // The saved grease becomes the item's Tag, so a later save does not add it again.
                    Grease.Grease grease = new Grease.Grease(null, lvItem.Text, lvItem.Index);
                    grease.GreaseID = _GreaseManager.SaveGrease(grease);
                    lvItem.Tag = grease;
                    saved = true;
                }
            }

            // add new grease gun
            for (int i = 0; i < listGreaseGunToAdd.Count; i++)
            {
                ListViewItem lvItem = listGreaseGunToAdd[i];
                // Items queued for adding must already carry a GreaseGun in Tag to supply the
                // half-stroke amount; the saved copy gets a null ID, and the item's Tag is not
                // replaced here.
                _GreaseGunManager.SaveGreaseGun(new GreaseGun.GreaseGun(null, lvItem.Text, lvItem.Index, Convert.ToDouble(((GreaseGun.GreaseGun)lvItem.Tag).AmountOfGreaseHalfStroke)));


                saved = true;
            }

            // All pending queues are emptied after the save, so a second save in the same session
            // does not repeat these deletes, updates or adds.
            listGreaseToDelete.Clear();
            listGreaseGunToDelete.Clear();
            listGreaseToUpdate.Clear();
            listGreaseGunToUpdate.Clear();
            listGreaseGunToAdd.Clear();

            // The confirmation appears only if at least one grease or grease-gun operation ran;
            // saving only settings or sensors shows nothing here.
            if (saved)
            {
                MessageBox.Show(this._ResManager.GetString("String17", BLShared.CurrentUICulture), this._ResManager.GetString("String16", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Escape closes without saving; Enter follows the same validate-then-save path as the Save
        /// button.
        /// </summary>
        private void frmDefaultSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.ValidateOwnedSensorSelection() == true)
                {
                    SaveSettings();
                }
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {

            if (this.ValidateOwnedSensorSelection() == true)
            {
                SaveSettings();
            }
        }

        /// <summary>
        /// Records which tree started the drag; the drag-over and drop handlers compare this with
        /// the target tree's Tag, so the trees' Tags must be "Basic" and "Ext".
        /// </summary>
        private void utBasic_SelectionDragStart(object sender, EventArgs e)
        {
            this._DragSource = "Basic";
            this.utBasic.DoDragDrop(this.utBasic.SelectedNodes, DragDropEffects.Move);
        }

        private void utBasic_DragOver(object sender, DragEventArgs e)
        {
            UltraTree ut = sender as UltraTree;
            if (ut != null)
            {

                // A drag from the other tree fails this check, so nodes cannot move between the
                // basic and external trees.
                if (ut.Tag.ToString() == this._DragSource)
                {
                    //Check if the Tree from which Dragging has started is same as target tree
                    UltraTreeNode node = this.utBasic.GetNodeFromPoint(this.utBasic.PointToClient(new Point(e.X, e.Y)));
                    if (node != null)
                    {
                        // Move is offered only while the pointer is over a node of this tree;
                        // elsewhere this handler leaves Effect as it is.
                        e.Effect = DragDropEffects.Move;

                        this.utBasic.Refresh();
                    }
                    //end if
                }
                //end if
            }
            //end if
        }

        /// <summary>
        /// Drops the selected nodes of the basic tree right after the node under the pointer,
        /// reordering within the same level.
        /// </summary>
        private void utBasic_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree ut = sender as UltraTree;
            if (ut != null)
            {
                if (ut.Tag.ToString() == this._DragSource)            //Check if the Tree from which Dragging has started is same as target tree
                {
                    UltraTreeNode node = this.utBasic.GetNodeFromPoint(this.utBasic.PointToClient(new Point(e.X, e.Y)));
                    if (node != null)
                    {
                        // The selected nodes are copied first, so the move loop works on a fixed
                        // set while nodes are being repositioned.
                        List<UltraTreeNode> draggedNodes = new List<UltraTreeNode>();

                        for (int i = 0; i < this.utBasic.SelectedNodes.Count; i++)
                        {
                            draggedNodes.Add(this.utBasic.SelectedNodes[i]);
                        }

                        for (int i = 0; i < draggedNodes.Count; i++)
                        {
                            // Each node goes directly after the target, so later nodes land ahead
                            // of earlier ones: selected A and B dropped on T give T, B, A.
                            draggedNodes[i].Reposition(node, NodePosition.Next);
                        }
                        //end for
                    }
                    //end if
                }
                //end if
            }
            //end if
        }

        private void utExt_SelectionDragStart(object sender, EventArgs e)
        {
            this._DragSource = "Ext";
            this.utExt.DoDragDrop(this.utExt.SelectedNodes, DragDropEffects.Move);
        }

        /// <summary>
        /// Mirror of utBasic_DragDrop for the external tree, with the same reversed placement of
        /// multiple dragged nodes.
        /// </summary>
        private void utExt_DragDrop(object sender, DragEventArgs e)
        {
            UltraTree ut = sender as UltraTree;
            if (ut != null)
            {
                if (ut.Tag.ToString() == this._DragSource)            //Check if the Tree from which Dragging has started is same as target tree
                {
                    UltraTreeNode node = this.utExt.GetNodeFromPoint(this.utExt.PointToClient(new Point(e.X, e.Y)));
                    if (node != null)
                    {
                        List<UltraTreeNode> draggedNodes = new List<UltraTreeNode>();


                        for (int i = 0; i < this.utExt.SelectedNodes.Count; i++)
                        {
                            draggedNodes.Add(this.utExt.SelectedNodes[i]);
                        }

                        for (int i = 0; i < draggedNodes.Count; i++)
                        {
                            draggedNodes[i].Reposition(node, NodePosition.Next);

                        }
                        //end for
                    }
                    //end if
                }
                //end if
            }
            //end if
        }

        /// <summary>
        /// Mirror of utBasic_DragOver for the external tree.
        /// </summary>
        private void utExt_DragOver(object sender, DragEventArgs e)
        {
            UltraTree ut = sender as UltraTree;
            if (ut != null)
            {
                if (ut.Tag.ToString() == this._DragSource)            //Check if the Tree from which Dragging has started is same as target tree
                {
                    UltraTreeNode node = this.utExt.GetNodeFromPoint(this.utExt.PointToClient(new Point(e.X, e.Y)));
                    if (node != null)
                    {
                        e.Effect = DragDropEffects.Move;

                        this.utExt.Refresh();
                    }
                    //end if
                }
                //end if
            }
            //end if
        }

        /// <summary>
        /// Sets every top-level node of the chosen tree to match its select-all checkbox: checked
        /// when the box is checked, unchecked otherwise.
        /// </summary>
        private void SelectSensors(bool IsBasic)
        {
            UltraTree selectedTree = null;
            bool isSelectAll = true;

            if (IsBasic)
            {
                selectedTree = this.utBasic;
                isSelectAll = chkBasic.Checked;
            }
            else
            {
                selectedTree = this.utExt;
                isSelectAll = chkExt.Checked;
            }

            for (int i = 0; i < selectedTree.Nodes.Count; i++)
            {
                if (isSelectAll)
                {
                    selectedTree.Nodes[i].CheckedState = CheckState.Checked;
                }
                else
                {
                    selectedTree.Nodes[i].CheckedState = CheckState.Unchecked;
                }
            }


        }

        /// <summary>
        /// Changes the checkbox caption between resource strings String2 and String3 according to
        /// its state, then applies the state to all basic sensors.
        /// </summary>
        private void chkBasic_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBasic.Checked)
            {
                chkBasic.Text = this._ResManager.GetString("String2", BLShared.CurrentUICulture);
            }
            else
            {
                chkBasic.Text = this._ResManager.GetString("String3", BLShared.CurrentUICulture);
            }

            SelectSensors(true);
        }

        /// <summary>
        /// Same as chkBasic_CheckedChanged, but for the external tree.
        /// </summary>
        private void chkExt_CheckedChanged(object sender, EventArgs e)
        {
            if (chkExt.Checked)
            {
                chkExt.Text = this._ResManager.GetString("String2", BLShared.CurrentUICulture);
            }
            else
            {
                chkExt.Text = this._ResManager.GetString("String3", BLShared.CurrentUICulture);
            }

            SelectSensors(false);
        }

        private void utbTdPoints_ValueChanged(object sender, EventArgs e)
        {
            // String1 is a format string whose first placeholder receives the current point count.
            ulblNoPoints.Text = string.Format(this._ResManager.GetString("String1", BLShared.CurrentUICulture), utbTdPoints.Value.ToString());
        }

        private void ucEnableProxyAuth_CheckedChanged(object sender, EventArgs e)
        {
            // The authentication fields can be edited only while proxy authentication is enabled.
            this.ugAuth.Enabled = ucEnableProxyAuth.Checked;
        }

        private void ucApplyProxySettings_CheckedChanged(object sender, EventArgs e)
        {
            this.ugProxySettings.Enabled = ucApplyProxySettings.Checked;
        }

        /// <summary>
        /// Maps a sensor key string to the name of an image in the assembly's Properties.Resources
        /// and shows it. Several keys share one image, and matching is exact and case-sensitive.
        /// </summary>
        private void LoadSensorPic(string sensorSoftID)
        {
            // A new ResourceManager is created on each call, so the images are read from the
            // executing assembly's embedded resources.
            ResourceManager resourceManDefaults = new ResourceManager("UltraWave_Suite.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            string imageName = string.Empty;

            switch (sensorSoftID)
            {
                case "0x020A":
                case "0x030A":
                case "0x040A":
                    imageName = "intSensorUS";
                    break;
                case "0x0208":
                case "0x0308":
                case "0x0408":
                    imageName = "extSensorSherlog";
                    break;
                case "0x0220":
                case "0x0320":
                case "0x0420":
                    imageName = "extSensorFlexID2";
                    break;
                case "0x020B":
                case "0x030B":
                    imageName = "extSensorPara";
                    break;
                case "0x0211":
                case "0x0311":
                case "0x0411":
                    imageName = "extSensorParaDish2";
                    break;
                case "0x0203":
                case "0x0303":
                case "0x0403":
                    imageName = "extSensorClosed18";
                    break;
                case "0x0202":
                case "0x0302":
                case "0x0402":
                    imageName = "extSensorClosed08";
                    break;
                case "0x0204":
                case "0x0304":
                case "0x0404":
                    imageName = "extSensorOpen10mm";
                    break;
                case "0x0205":
                case "0x0305":
                case "0x0405":
                    imageName = "extSensorOpen16mm";
                    break;
                case "0x0201":
                case "0x0301":
                case "0x0401":
                    imageName = "newextSensorCableLemoBnc";
                    break;
                case "0x0219":
                case "0x0229":
                case "0x0239":
                    imageName = "extSensNeedle";
                    break;
                case "0x020C":
                case "0x030C":
                case "0x040C":
                case "0x020E":
                case "0x030E":
                case "0x040E":
                case "0x020F":
                case "0x030F":
                case "0x040F":
                case "0x0210":
                case "0x0310":
                case "0x0410":
                case "0x0214":
                case "0x0314":
                case "0x0414":
                case "0x0215":
                case "0x0315":
                case "0x0415":
                case "0x0216":
                case "0x0316":
                case "0x0416":
                case "0x0217":
                case "0x0317":
                case "0x0417":
                    imageName = "extSensRS1Needle";
                    break;
                case "0x020D":
                case "0x030D":
                case "0x040D":
                case "0x0221":
                case "0x0321":
                case "0x0421":
                    imageName = "extSensorRS1Threaded";
                    break;
                case "0x0222":
                case "0x0322":
                case "0x0422":
                    imageName = "extSensorLUBEsense1";
                    break;

                case "0x0C01":
                case "0x0E01":
                case "0x0C02":
                case "0x0E02":
                    imageName = "accelerometer";
                    break;

                case "0x0801":
                    imageName = "extSensorRPM";
                    break;
                case "0x0802":
                    imageName = "intSensorRPM";
                    break;
                case "0x0902":
                    imageName = "extSensorPyro";
                    break;
                case "0x0903":
                    imageName = "intSensorPyro";
                    break;
                case "0x0A01":
                case "0x0A02":
                case "0x0A03":
                    imageName = "extSensorMflLowPres";
                    break;
                case "0x0A04":
                case "0x0A05":
                    imageName = "extSensorMflHighPres";
                    break;
                case "0x0601":
                    imageName = "extSensordBA";
                    break;
                case "0x0901":
                    imageName = "extSensorThermocoupleIF";
                    break;
            }

            // Keys not listed leave imageName empty, which clears the picture; a listed name that
            // has no resource makes GetObject return null, which also shows no image.
            if (imageName != string.Empty)
            {
                Image sensorImage = (Image)resourceManDefaults.GetObject(imageName);
                picBoxSensor.Image = sensorImage;
            }
            else
            {
                picBoxSensor.Image = null;
            }
        }

        private void utBasic_AfterSelect(object sender, SelectEventArgs e)
        {
            // An image appears only for a single selected node; multiple or no selection clears
            // it.
            if (this.utBasic.SelectedNodes.Count == 1)
            {
                this.LoadSensorPic(utBasic.SelectedNodes[0].Key);
            }
            else
            {
                picBoxSensor.Image = null;
            }
        }

        private void utBasic_Leave(object sender, EventArgs e)
        {
            // Leaving the basic tree clears the picture, so it never shows a sensor that is no
            // longer selected.
            picBoxSensor.Image = null;
        }

        /// <summary>
        /// Counts checked top-level nodes in the basic tree only; the external tree is not
        /// considered. With none checked, it shows the String6/String7 message and returns false,
        /// which stops the save.
        /// </summary>
        private bool ValidateOwnedSensorSelection()
        {
            int ownedSensorCount = 0;

            for (int i = 0; i < this.utBasic.Nodes.Count; i++)
            {
                if (this.utBasic.Nodes[i].CheckedState == CheckState.Checked)
                {
                    ownedSensorCount = ownedSensorCount + 1;
                }
            }


            if (ownedSensorCount == 0)
            {
                MessageBox.Show(this._ResManager.GetString("String6", BLShared.CurrentUICulture), this._ResManager.GetString("String7", BLShared.CurrentUICulture));
                return false;
            }

            return true;

        }

        private void cmbGreaseUnits_ValueChanged(object sender, EventArgs e)
        {
            // Converts the half-stroke amount in place for the new unit: with unitChanged true,
            // choosing "g" divides by BLShared.Oz and choosing "oz" multiplies by it, so a value v
            // becomes v / Oz or v * Oz.
            this.tfAmountGreaseHalfStrokeForGun.Value = ConvertGreaseValue(Convert.ToDouble(this.tfAmountGreaseHalfStrokeForGun.Value), false, true);
            // The label next to the amount shows the selected unit's display text.
            lblAmountGrease.Text = cmbGreaseUnits.SelectedItem.DisplayText;
        }

        private void cmbBearingUnits_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Converts a grease amount based on the exact display text of the selected unit. When not
        /// saving, "oz" multiplies by BLShared.Oz, and also "g" divides by it if unitChanged is
        /// true. When saving, "oz" divides by BLShared.Oz. Any other unit text passes the value
        /// through unchanged.
        /// </summary>
        private double ConvertGreaseValue(double greaseValue, bool saveAction, bool unitChanged)
        {
            double convGrease = greaseValue;

            if (!saveAction)
            {
                if (unitChanged)
                {
                    if (cmbGreaseUnits.SelectedItem.DisplayText == "g")
                    {
                        convGrease = convGrease / BLShared.Oz;
                    }
                }
                if (cmbGreaseUnits.SelectedItem.DisplayText == "oz")
                {
                    convGrease = convGrease * BLShared.Oz;
                }
            }
            else
            {
                if (cmbGreaseUnits.SelectedItem.DisplayText == "oz")
                {
                    convGrease = convGrease / BLShared.Oz;
                }
            }
            return convGrease;
        }

        private void btnAddGrease_Click(object sender, EventArgs e)
        {
            // Empty input does nothing; the name is also used as the item's key to detect
            // duplicates.
            if (tbAddGrease.Text != string.Empty)
            {
                // ContainsKey looks up the item Name, which the list view matches without regard
                // to case, so "Grease" and "grease" count as duplicates.
                if (listViewGrease.Items.ContainsKey(tbAddGrease.Text))
                {
                    MessageBox.Show(this._ResManager.GetString("String8", BLShared.CurrentUICulture), this._ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbAddGrease.Focus();
                }
                else
                {
                    // The new item has no Tag, which is how SaveSettings later recognises it as a
                    // grease to insert.
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Text = tbAddGrease.Text;
                    lvItem.Name = tbAddGrease.Text;

                    listViewGrease.Items.Add(lvItem);

                    // Selecting the new item also fires SelectedIndexChanged, which copies its
                    // name into the edit box.
                    listViewGrease.Items[lvItem.Name].Selected = true;
                    listViewGrease.EnsureVisible(listViewGrease.Items.IndexOf(lvItem));
                    tbAddGrease.Clear();
                    listViewGrease.Focus();
                }
            }

        }

        /// <summary>
        /// Renames the selected grease. This needs a selected item, because SelectedItems[0] is
        /// read without a count check.
        /// </summary>
        private void btnEditGrease_Click(object sender, EventArgs e)
        {
            if (tbEditGrease.Text != string.Empty)
            {
                // The same key check as adding, so entering the item's current name is also
                // reported as a duplicate.
                if (listViewGrease.Items.ContainsKey(tbEditGrease.Text))
                {
                    MessageBox.Show(this._ResManager.GetString("String8", BLShared.CurrentUICulture), this._ResManager.GetString("String9", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbEditGrease.Focus();
                }
                else
                {
                    listViewGrease.BeginUpdate();
                    listViewGrease.SelectedItems[0].Text = tbEditGrease.Text;
                    // Name is kept equal to Text so later duplicate checks use the new name.
                    listViewGrease.SelectedItems[0].Name = tbEditGrease.Text;
                    listViewGrease.EndUpdate();
                    listViewGrease.EnsureVisible(listViewGrease.SelectedItems[0].Index);
                    listViewGrease.Focus();

                    // Only saved greases, which have a Tag, are queued for update, and only once;
                    // unsaved items are inserted with their current text anyway.
                    if (listViewGrease.SelectedItems[0].Tag != null && !listGreaseToUpdate.Contains(listViewGrease.SelectedItems[0]))
                    {
                        listGreaseToUpdate.Add(listViewGrease.SelectedItems[0]);
                    }
                }
            }


        }

        private void listViewGrease_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The edit box follows only a single selection; with none or several items selected it
            // keeps its last text.
            if (listViewGrease.SelectedItems.Count == 1)
            {
                tbEditGrease.Text = listViewGrease.SelectedItems[0].Text;
            }
        }

        /// <summary>
        /// Removes the single selected grease from the list view; deletion from storage waits for
        /// SaveSettings.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listViewGrease.SelectedItems.Count == 1)
            {
                int selectItemIndex = listViewGrease.SelectedItems[0].Index;

                if (listViewGrease.SelectedItems[0].Tag != null)
                {
                    Grease.Grease currentGrease = listViewGrease.SelectedItems[0].Tag as Grease.Grease;

                    // A saved grease that is still referenced elsewhere is refused, and the item
                    // stays in the list.
                    if (_GreaseManager.IsGreaseReferenced(Convert.ToInt32(currentGrease.GreaseID)))
                    {
                        MessageBox.Show(this._ResManager.GetString("String10", BLShared.CurrentUICulture),
                            this._ResManager.GetString("String11", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }

                    // It is queued for deletion and removed from the update queue, so SaveSettings
                    // does not update a grease it has deleted.
                    listGreaseToDelete.Add(listViewGrease.SelectedItems[0]);

                    if (listGreaseToUpdate.Contains(listViewGrease.SelectedItems[0]))
                    {
                        listGreaseToUpdate.Remove(listViewGrease.SelectedItems[0]);
                    }
                }

                listViewGrease.BeginUpdate();
                listViewGrease.Items.Remove(listViewGrease.SelectedItems[0]);

                // Selection moves to the item that took the deleted slot. If the deleted item was
                // last, the previous one is selected instead: with 3 items, deleting index 2
                // leaves 2 items, so index 1 is selected. An empty list clears the edit box.
                if (listViewGrease.Items.Count > selectItemIndex)
                {
                    listViewGrease.Items[selectItemIndex].Selected = true;
                    listViewGrease.EnsureVisible(selectItemIndex);
                }
                else if (((listViewGrease.Items.Count == selectItemIndex) & (listViewGrease.Items.Count > 0)))
                {
                    listViewGrease.Items[selectItemIndex - 1].Selected = true;
                    listViewGrease.EnsureVisible(selectItemIndex - 1); 
                }
                else if (listViewGrease.Items.Count == 0)
                {
                    tbEditGrease.Clear();
                }
                listViewGrease.EndUpdate();
                listViewGrease.Focus();
            }

        }

        /// <summary>
        /// Moves the selected grease up one place. This needs a selected item, and an item already
        /// at the top is left where it is.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (listViewGrease.SelectedItems[0].Index == 0)
            {
                return;
            }

            int oldIndex = listViewGrease.SelectedItems[0].Index;
            ListViewItem item = listViewGrease.Items[oldIndex];

            listViewGrease.BeginUpdate();
            // Removing and reinserting at oldIndex - 1 swaps the item with the one above it:
            // moving index 3 puts it at 2 and the former item 2 at 3.
            listViewGrease.Items.RemoveAt(oldIndex);
            listViewGrease.Items.Insert(oldIndex - 1, item);
            item.Selected = true;
            listViewGrease.EndUpdate();
            listViewGrease.EnsureVisible(listViewGrease.SelectedItems[0].Index);
            listViewGrease.Focus();

            // Both swapped items have a new Index, and UpdateGrease saves Index as the order, so
            // each saved one is queued once for update; unsaved items get their order when they
            // are inserted.
            if (listViewGrease.Items[oldIndex].Tag != null && !listGreaseToUpdate.Contains(listViewGrease.Items[oldIndex]))
            {
                listGreaseToUpdate.Add(listViewGrease.Items[oldIndex]);
            }

            if (listViewGrease.Items[oldIndex - 1].Tag != null && !listGreaseToUpdate.Contains(listViewGrease.Items[oldIndex - 1]))
            {
                listGreaseToUpdate.Add(listViewGrease.Items[oldIndex - 1]);
            }
        }
    }
}
