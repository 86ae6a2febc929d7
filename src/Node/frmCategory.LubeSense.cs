/*
 * This code keeps a lubrication category form in step with its inputs. Whenever the bearing,
 * replenishment, grease gun or rotating speed changes, it recomputes the grease quantity, shot
 * counts, churning time and acquisition time. Most recalculation goes through
 * setGreaseQtyFromGram, which takes either the automatic quantity from GetMaxGreaseQtyInGram or a
 * manual override. It stores the result in gram and display-unit fields, refreshes the shot boxes
 * and derives _MaxGreaseGunOutputInGram for CheckGreaseGunOutput. Choosing or editing a grease gun
 * sets _GGOInGram and turns the editing controls on or off through CheckGreaseGun. Copy and paste
 * move settings between forms through CategoryDetail.CategoryDetailCopy, and _manualGreaseQty
 * decides how the quantity box is styled.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

#endregion

namespace UltraWave_Suite.Node
{
    public partial class frmCategory : Form
    {
        /// <summary>
        /// Passing null uses the automatic quantity and re-enables ucReplenishment. Passing a value
        /// pins the quantity and disables ucReplenishment, because replenishment no longer drives
        /// the number. When GetMaxGreaseQtyInGram returns null, the whole method does nothing, even
        /// if a manual value was passed.
        /// </summary>
        private void setGreaseQtyFromGram(int? manual_qty)
        {
            int? auto_qty, qty;
            auto_qty = GetMaxGreaseQtyInGram();
            if (auto_qty.HasValue)
            {
                if (!manual_qty.HasValue)
                {
                    qty = auto_qty;
                    ucReplenishment.Enabled = true;
                }
                else {
                    qty = manual_qty;
                    ucReplenishment.Enabled = false;
                }

                if (qty.HasValue)
                {
                    // Both the gram value and its display-unit conversion are kept. The box shows
                    // the unit value, while the gram value feeds the output limit below.
                    _CalculatedGreaseQtyInGram = Convert.ToInt32(qty);
                    _CalculatedGreaseQtyInUnit = MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToInt32(qty), false);
                    txtGreaseQty.Value = _CalculatedGreaseQtyInUnit;
                    setGreaseNbShot();
                    // For example, a 30 g fill gives a 9.9 g limit, while a 2 g fill gives 0.66 g,
                    // which the next line raises to 1 g.
                    _MaxGreaseGunOutputInGram = Convert.ToDouble(_CalculatedGreaseQtyInGram) * 0.33; // 33% of fill
                    if (_MaxGreaseGunOutputInGram < 1) // At this point, dont allow outputs below 1g
                        _MaxGreaseGunOutputInGram = 1;
                    // The resource format String91 receives the limit converted to the display
                    // unit and the unit name from SensorBusinessLogic.
                    labelRecommendation.Text = string.Format(_ResManager.GetString("String91", BLShared.CurrentUICulture),
                        MeasurementBusinessLogic.ConvertGreaseValueStr(Convert.ToDouble(_MaxGreaseGunOutputInGram), false),
                        SensorBusinessLogic.GreaseMeasureUnit());

                    // The reset clears the styling of the previous call so italic, bold and colour
                    // do not pile up. A value differs from the automatic one, for example a pasted
                    // 20 g against an automatic 24 g, is shown italic and underlined. The
                    // automatic value is shown bold and green.
                    txtGreaseQty.Appearance.Reset();
                    if (_manualGreaseQty || qty != auto_qty)
                    {
                        txtGreaseQty.Appearance.FontData.Italic = DefaultableBoolean.True;
                        txtGreaseQty.Appearance.FontData.Underline = DefaultableBoolean.True;
                    }
                    else
                    {
                        txtGreaseQty.Appearance.FontData.Bold = DefaultableBoolean.True;
                        txtGreaseQty.Appearance.ForeColor = Color.Green;
                    }
                }
                else
                {
                    labelRecommendation.Text = string.Empty;
                }
            }
        }


        /// <summary>
        /// When GetMaxNbShot returns null, the total and the per-step shot boxes keep their
        /// previous values.
        /// </summary>
        private void setGreaseNbShot()
        {
            int? nb_shot = GetMaxNbShot();
            if (nb_shot.HasValue)
            {
                txtGreaseNbShot.Value = nb_shot;
                setNbShots();
            }
        }

        /// <summary>
        /// The step numbers 1, 2 and 0 fill the step-one, step-two and other-step boxes in that
        /// order.
        /// </summary>
        private void setNbShots()
        {
            txtNbShotStep1.Value = GetStepNbShot(1);
            txtNbShotStep2.Value = GetStepNbShot(2);
            txtNbShotOtherStep.Value = GetStepNbShot(0);
        }

        /// <summary>
        /// The recalculation happens only while panelBearing is visible, so changes made while the
        /// panel is hidden leave the quantity untouched.
        /// </summary>
        private void ucReplenishment_ValueChanged(object sender, EventArgs e)
        {
            if (panelBearing.Visible)
            {
                setGreaseQtyFromGram(null);
            }
        }

        /// <summary>
        /// The outer diameter affects both the grease quantity and the churning time, so both are
        /// refreshed.
        /// </summary>
        private void txtBearingOuterDiameter_ValueChanged(object sender, EventArgs e)
        {
            if (panelBearing.Visible)
            {
                setGreaseQtyFromGram(null);
                txtChurningTime.Value = GetChurningTime();
            }
        }

        /// <summary>
        /// The width is treated like the outer diameter: it refreshes both the quantity and the
        /// churning time, but only while panelBearing is visible.
        /// </summary>
        private void txtBearingWidth_ValueChanged(object sender, EventArgs e)
        {
            if (panelBearing.Visible)
            {
                setGreaseQtyFromGram(null);
                txtChurningTime.Value = GetChurningTime();
            }
        }

        /// <summary>
        /// The inner diameter refreshes only the churning time, with no check on panel visibility.
        /// </summary>
        private void txtBearingID_ValueChanged(object sender, EventArgs e)
        {
            txtChurningTime.Value = GetChurningTime();
        }

        /// <summary>
        /// The speed feeds the churning time and the acquisition time, and both are refreshed only
        /// while panelCalculatedInfos is visible.
        /// </summary>
        private void txtBearingRotatingSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (panelCalculatedInfos.Visible)
            {
                txtChurningTime.Value = GetChurningTime();
                setAcquisitionTime();
            }
        }

        private void txtBearingRotatingSpeed_AfterExitEditMode(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the gun is not valid, the method shows an error built from two resource strings and
        /// disables the bearing, save, acquisition-time, quantity and replenishment controls. When
        /// valid, it enables all five again. Callers then run setGreaseQtyFromGram, which may
        /// disable ucReplenishment again for a manual quantity.
        /// </summary>
        private void CheckGreaseGun(bool _ValideGGO)
        {
            if (!_ValideGGO)
            {
                MessageBox.Show(_ResManager.GetString("String98", BLShared.CurrentUICulture) + Environment.NewLine + _ResManager.GetString("String99", BLShared.CurrentUICulture),
                        _ResManager.GetString("String68", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbBearing.Enabled = false;
                cmdSave.Enabled = false;
                txtAcquisitionTime.Enabled = false;
                txtGreaseQty.Enabled = false;
                ucReplenishment.Enabled = false;
            }
            else
            {
                cmbBearing.Enabled = true;
                cmdSave.Enabled = true;
                txtAcquisitionTime.Enabled = true;
                txtGreaseQty.Enabled = true;
                ucReplenishment.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false only when a gun is selected, a limit has been set and the gun's
        /// half-stroke amount exceeds that limit, after showing a warning. For example, a 1.5 g
        /// stroke against a 1 g limit fails. Every other case passes.
        /// </summary>
        private bool CheckGreaseGunOutput()
        {
            if (cmbGreaseGunType.SelectedItem != null)
            {
                UltraWave_Suite.GreaseGun.GreaseGun _GreaseGun = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue));

                // When no limit has been set yet, the check passes.
                if (_MaxGreaseGunOutputInGram != null)
                {
                    if (_GreaseGun.AmountOfGreaseHalfStroke > Convert.ToDouble(_MaxGreaseGunOutputInGram))
                    {
                        System.Windows.Forms.MessageBox.Show(
                                        _ResManager.GetString("String100", BLShared.CurrentUICulture) + Environment.NewLine,
                                        _ResManager.GetString("String101", BLShared.CurrentUICulture),
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Warning);

                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The back colour is reset here because a paste with no gun marks this combo red.
        /// </summary>
        private void cmbGreaseGunType_ValueChanged(object sender, EventArgs e)
        {
            
            if (cmbGreaseGunType.SelectedItem != null)
            {
                cmbGreaseGunType.Appearance.ResetBackColor();
                UltraWave_Suite.GreaseGun.GreaseGun _GreaseGun
                    = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue));

                // The half-stroke amount in grams becomes the gun output, and it is also converted
                // to the display unit for _GGOInUnit and the label.
                _GGOInGram = Convert.ToDouble(_GreaseGun.AmountOfGreaseHalfStroke);
                _GGOInUnit = MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(_GGOInGram), false);

                labelGreaseGunOutput.Text = string.Format(_ResManager.GetString("String102", BLShared.CurrentUICulture),
                                                MeasurementBusinessLogic.ConvertGreaseValueStr(Convert.ToDouble(_GGOInGram), false),
                                                SensorBusinessLogic.GreaseMeasureUnit());
				if (_GGOInGram > 0)
				{
					// The right-hand editor button is shown only for a gun with no positive
					// output, so the user can open and correct it.
					cmbGreaseGunType.ButtonsRight[0].Visible = false;
					cmbGreaseGunType.Appearance.ResetForeColor();
					errorProvider.Clear();
					CheckGreaseGun(true);
                    setGreaseQtyFromGram(null);
				}
                else
				{
					cmbGreaseGunType.ButtonsRight[0].Visible = true;
					errorProvider.SetError(cmbGreaseGunType, _ResManager.GetString("String98", BLShared.CurrentUICulture));
					cmbGreaseGunType.Appearance.ForeColor = Color.Red;
					CheckGreaseGun(false);
				}
            }
        }

        /// <summary>
        /// The dialog works on the object returned by FindGreaseGun. AmountOfGreaseHalfStroke is
        /// read again from that same object after the dialog closes, so the label and checks
        /// reflect what it holds then. Unlike the value-change path, a zero amount here sets no
        /// error text or red colour.
        /// </summary>
        private void cmbGreaseGunType_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            if (cmbGreaseGunType.SelectedItem != null)
            {
                UltraWave_Suite.GreaseGun.GreaseGun _GreaseGun = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue));
                frmGreaseGun _form = new frmGreaseGun(_GreaseGun);
                _form.ShowDialog();

                _GGOInGram = Convert.ToDouble(_GreaseGun.AmountOfGreaseHalfStroke);
                _GGOInUnit = MeasurementBusinessLogic.ConvertGreaseValue(Convert.ToDouble(_GGOInGram), false);

                labelGreaseGunOutput.Text = string.Format(_ResManager.GetString("String102", BLShared.CurrentUICulture),
                                                MeasurementBusinessLogic.ConvertGreaseValueStr(Convert.ToDouble(_GGOInGram), false),
                                                SensorBusinessLogic.GreaseMeasureUnit());

                if (_GreaseGun.AmountOfGreaseHalfStroke > 0)
                {
                    cmbGreaseGunType.ButtonsRight[0].Visible = false;
                    cmbGreaseGunType.Appearance.ResetForeColor();
                    errorProvider.Clear();
                    CheckGreaseGun(true);
                    setGreaseQtyFromGram(null);
                }
                else
                {
                    cmbGreaseGunType.ButtonsRight[0].Visible = true;
                    CheckGreaseGun(false);
                }
            }
        }

        /// <summary>
        /// Selecting a grease clears the red background a paste sets when no grease was copied.
        /// </summary>
        private void cmbGreaseType_ValueChanged(object sender, EventArgs e)
        {
            cmbGreaseType.Appearance.ResetBackColor();
        }

        /// <summary>
        /// The quantity editor buttons are usable only while a bearing is selected. Choosing a
        /// bearing clears the red markings from a paste, copies its dimensions into the text boxes
        /// and recomputes the automatic quantity.
        /// </summary>
        private void cmbBearing_ValueChanged(object sender, EventArgs e)
        {
            txtGreaseQty.ButtonsLeft[0].Enabled = cmbBearing.SelectedItem != null;
            txtGreaseQty.ButtonsRight[0].Enabled = cmbBearing.SelectedItem != null;
            if (cmbBearing.SelectedItem != null)
            {
                cmbBearing.Appearance.ResetBackColor();
                txtBearingID.Appearance.ResetBorderColor();
                txtBearingOuterDiameter.Appearance.ResetBorderColor();
                txtBearingWidth.Appearance.ResetBorderColor();
                txtBearingRotatingSpeed.Appearance.ResetBorderColor();

                var _bearing = (UltraWave_Suite.Bearing.Bearing)cmbBearing.SelectedItem.ListObject;
                if (_bearing != null)
                {
                    txtBearingOuterDiameter.Value = Convert.ToDouble(_bearing.BearingOuterDiameterToShow);
                    txtBearingID.Value = Convert.ToDouble(_bearing.BearingInnerDiameterToShow);
                    txtBearingWidth.Value = Convert.ToDouble(_bearing.BearingWidthToShow);

                    setGreaseQtyFromGram(null);
                }
            }
        }

        private void cmbBearing_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            // Button tag 1 opens the bearing manager, and any other button just drops down the
            // list.
            if (Convert.ToInt16(e.Button.Tag) == 1)
            {
                //show form add bearing
                Bearing.frmBearing _form = new Bearing.frmBearing();
                //for edit default selection
                if (cmbBearing.Items.Count > 0)
                {
                    // Preselects the bearing currently in the combo so the dialog opens on it.
                    _form.SelectBearing(Convert.ToInt32(cmbBearing.Value));
                }
                if (_form.ShowDialog() == DialogResult.OK)
                {
                    UltraWave_Suite.Bearing.Bearing _Bearing = _form.SelectedBearing();
                    if (_Bearing != null)
                    {
                        cmbBearing.Appearance.ResetBackColor();
                        txtBearingID.Appearance.ResetBorderColor();
                        txtBearingOuterDiameter.Appearance.ResetBorderColor();
                        txtBearingWidth.Appearance.ResetBorderColor();
                        txtBearingRotatingSpeed.Appearance.ResetBorderColor();
                        // it is possible that the value was changed
                        UltraWave_Suite.Bearing.BearingBusinessLogic.RefreshBearingListCache();
                        // The cache is refreshed first so the reloaded list includes any edits
                        // made in the dialog. It is then reloaded with the returned bearing's ID.
                        LoadBearingList(_Bearing.BearingID);
                    }
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here on both the OK and cancel paths.
                _form.Dispose();
            }
            else
            {
                cmbBearing.DropDown();
            }
        }

        /// <summary>
        /// Returns true only for a non-null time that equals the Value of some listed
        /// AcquisitionTime. A null time or an empty list gives false.
        /// </summary>
        private bool ValidAcquisitionTime(int? acqTime)
        {
            if (acqTime != null)
            {
                foreach (AcquisitionTime time in cbAcquisitionTime.Items)
                {
                    if (time.Value == acqTime)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Index -1 means there is no item to draw, so only the background is painted. Otherwise
        /// the item's DisplayName is drawn at the top-left of its bounds in the system text colour.
        /// </summary>
        private void cbAcquistionTime_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index == -1)
                return;
            string text = ((AcquisitionTime)((ComboBox)sender).Items[e.Index]).DisplayName;
            e.Graphics.DrawString(text, ((ComboBox)sender).Font, new SolidBrush(SystemColors.ControlText), e.Bounds.X, e.Bounds.Y);
        }

        /// <summary>
        /// Cancelling keeps focus in the box. The value is then raised to the minimum, so with a
        /// minimum of 10 an entry of 5 becomes 10. The "\n" sequences stored in resource String97
        /// are turned into real line breaks.
        /// </summary>
        private void txtAcquisitionTime_Validating(object sender, CancelEventArgs e)
        {
            if (Convert.ToInt32(txtAcquisitionTime.Value) < _minimum_acquisition_time)
            {
                e.Cancel = true;
                MessageBox.Show(_ResManager.GetString("String97", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                            _ResManager.GetString("String96", BLShared.CurrentUICulture),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAcquisitionTime.Value = _minimum_acquisition_time;
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires on user choices, so only a picked preset is copied into
        /// the free-entry box.
        /// </summary>
        private void cbAcquisitionTime_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedItem != null)
            {
                AcquisitionTime time = (AcquisitionTime)((ComboBox)sender).SelectedItem;
                txtAcquisitionTime.Value = time.Value;
            }
        }

        private void cbAcquisitionTime_DropDown(object sender, EventArgs e)
        {
            // The drop-down is widened to 120 % of the combo, rounded down: a 150-pixel combo
            // gives a 180-pixel list.
            cbAcquisitionTime.DropDownWidth = (int)Math.Floor(cbAcquisitionTime.Width * 1.2);
        }

        private void cbAcquisitionTime_DropDownClosed(object sender, EventArgs e)
        {
            txtAcquisitionTime.Focus();
        }

        /// <summary>
        /// Nothing happens without a selected bearing. Tag 1 opens the manual entry dialog, and any
        /// other button returns to the automatic quantity.
        /// </summary>
        private void txtGreaseQty_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            if (cmbBearing.Value != null)
            {
                if (Convert.ToInt16(e.Button.Tag) == 1)
                {
                    // A null gun output means the manual dialog is not offered at all.
                    double? _GreaseGunOutput = GetGreaseGunOutputInGram();
                    if (_GreaseGunOutput != null)
                    {
                        frmGreaseQty _form = new frmGreaseQty(Convert.ToDouble(txtGreaseQty.Value));
                        if (_form.ShowDialog() == DialogResult.OK)
                        {
                            // Converts the entered grams into whole gun strokes, at least one,
                            // then back to grams: 10 g with a 3 g stroke gives 3.33 strokes,
                            // stored as floor(3.33) × 3 = 9 g.
                            double qty = Math.Floor(_form.GetGreaseQtyInGram() / Convert.ToDouble(_GreaseGunOutput));
                            // A count that floors to zero is raised to one stroke.
                            if (qty == 0)
                                qty = 1;
                            // The flag is set before the call so setGreaseQtyFromGram styles the
                            // result as a manual value.
                            _manualGreaseQty = true;
                            setGreaseQtyFromGram((int)Math.Floor(qty * Convert.ToDouble(_GreaseGunOutput)));
                        }
                    }
                }
                else
                {
                    // Clearing the flag and passing null restores the automatic quantity, its bold
                    // green style and the replenishment choice.
                    _manualGreaseQty = false;
                    setGreaseQtyFromGram(null);
                }
            }
        }

        /// <summary>
        /// Looks the gun up again on every read and returns null when no gun type is selected.
        /// </summary>
        public UltraWave_Suite.GreaseGun.GreaseGun SelectedGreaseGun
        {
            get
            {
                if (cmbGreaseGunType.SelectedItem != null)
                    return GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue));
                return null;
            }
        }

        /// <summary>
        /// Collects the current lubrication settings into a new CategoryDetail and publishes it
        /// through CategoryDetail.CategoryDetailCopy, which any form can paste from. An exception
        /// anywhere, such as a combo with no selected item, ends the copy without publishing or
        /// enabling paste.
        /// </summary>
        private void cmdCopySettings_Click(object sender, EventArgs e)
        {
            CategoryDetail _Cat = new CategoryDetail();
            try
            {
                string _SoftID = GetSoftID();
                _Cat.CategorySensor = _SensorManager.RetrieveSensor(_SoftID);


                // Only these three SoftID values lead to a copy.
                if ((_SoftID == "0x0222" ||
                    _SoftID == "0x0322" || 
                    _SoftID == "0x0422"))
                {
                    _Cat.CategoryIntervel = Convert.ToInt32(txtIntervel.Value.ToString());
                    _Cat.IntervelType = (NodeBusinessLogic.CategoryIntervels)cmbIntervelType.Value;
                    if (cmbGreaseType.SelectedItem.DataValue != null)
                    {
                        _Cat.GreaseId = Convert.ToInt32(cmbGreaseType.SelectedItem.DataValue);
                    }

                    if (cmbGreaseGunType.SelectedItem.DataValue != null)
                    {
                        _Cat.GreaseGunId = Convert.ToInt32(cmbGreaseGunType.SelectedItem.DataValue);
                    }

                    if (cmbBearing.SelectedItem.DataValue != null)
                    {
                        _Cat.BearingID = Convert.ToInt32(cmbBearing.SelectedItem.DataValue);
                    }

                    if (txtBearingRotatingSpeed.Value != null)
                    {
                        _Cat.BearingRotatingSpeed = Convert.ToInt32(txtBearingRotatingSpeed.Value);
                    }

                    // Only the replenishment ID is stored, and SetReplenishment uses it again on
                    // paste.
                    Replenishment _replenishment = (Replenishment)ucReplenishment.SelectedItem.ListObject;
                    _Cat.Replenishment = _replenishment.ID;

                    if (txtAcquisitionTime.Value != null)
                    {
                        _Cat.Recordtime = Convert.ToInt32(txtAcquisitionTime.Value);
                    }

                    // The copy is published before paste is enabled, so the paste button never
                    // acts on a half-built object.
                    CategoryDetail.CategoryDetailCopy = _Cat;
                    cmdPasteSettings.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pasting requires a copied sensor that IsLubeSense and a current SoftID from the same
        /// three values. The settings are applied in order, with the grease quantity last.
        /// </summary>
        private void cmdPasteSettings_Click(object sender, EventArgs e)
        {
            if (CategoryDetail.CategoryDetailCopy != null)
            {
                if (CategoryDetail.CategoryDetailCopy.CategorySensor != null)
                {
                    string _SoftID = GetSoftID();
                    if (CategoryDetail.CategoryDetailCopy.CategorySensor.IsLubeSense)
                    {
                        if ((_SoftID == "0x0222" ||
                            _SoftID == "0x0322" ||
                            _SoftID == "0x0422"))
                        {
                            if (CategoryDetail.CategoryDetailCopy.CategorySensor.IsLubeSense)
                            {
                                if (CategoryDetail.CategoryDetailCopy.CategoryIntervel != null)
                                {
                                    txtIntervel.Value = CategoryDetail.CategoryDetailCopy.CategoryIntervel;
                                    // GetHashCode on this enum yields its underlying integer,
                                    // which is the value the interval-type combo expects.
                                    cmbIntervelType.Value = CategoryDetail.CategoryDetailCopy.IntervelType.GetHashCode();
                                }

                                SetReplenishment(CategoryDetail.CategoryDetailCopy.Replenishment);

                                if (CategoryDetail.CategoryDetailCopy.GreaseId != null)
                                {
                                    var Grease = UltraWave_Suite.Grease.GreaseBusinessLogic.FindGrease((int)CategoryDetail.CategoryDetailCopy.GreaseId);
                                    cmbGreaseType.Value = Grease.GreaseID;
                                    cmbGreaseType.Appearance.ResetBackColor();
                                }
                                else
                                {
                                    // A missing grease is shown by a red background until
                                    // cmbGreaseType_ValueChanged clears it.
                                    cmbGreaseType.Appearance.BackColor = Color.Red;
                                }
                                if (CategoryDetail.CategoryDetailCopy.BearingID != null)
                                {
                                    var _ID = (int)CategoryDetail.CategoryDetailCopy.BearingID;
                                    var Bearing = UltraWave_Suite.Bearing.BearingBusinessLogic.FindBearing(_ID);
                                    // The combo is set only when the bearing still exists, but the
                                    // red markings are cleared either way.
                                    if (Bearing != null)
                                        cmbBearing.Value = Bearing.BearingID;
                                    cmbBearing.Appearance.ResetBackColor();
                                    txtBearingID.Appearance.ResetBorderColor();
                                    txtBearingOuterDiameter.Appearance.ResetBorderColor();
                                    txtBearingWidth.Appearance.ResetBorderColor();
                                    txtBearingRotatingSpeed.Appearance.ResetBorderColor();
                                }
                                else
                                {
                                    // With no bearing, the copied churning time is applied
                                    // directly, and all bearing fields are marked red for the user
                                    // to complete.
                                    txtChurningTime.Value = Convert.ToInt32(CategoryDetail.CategoryDetailCopy.ChurningTime);

                                    cmbBearing.Appearance.BackColor = Color.Red;
                                    txtBearingID.Appearance.BorderColor = Color.Red;
                                    txtBearingOuterDiameter.Appearance.BorderColor = Color.Red;
                                    txtBearingWidth.Appearance.BorderColor = Color.Red;
                                    txtBearingRotatingSpeed.Appearance.BorderColor = Color.Red;
                                }

                                if (CategoryDetail.CategoryDetailCopy.BearingRotatingSpeed != null)
                                {
                                    txtBearingRotatingSpeed.Value = Convert.ToInt32((Double)CategoryDetail.CategoryDetailCopy.BearingRotatingSpeed);
                                    // The acquisition time depends on the speed, so it is
                                    // recomputed right after the speed is set.
                                    setAcquisitionTime();
                                }

                                if (CategoryDetail.CategoryDetailCopy.GreaseGunId != null)
                                {
                                    cmbGreaseGunType.Appearance.ResetBackColor();
                                    cmbGreaseGunType.Value = UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic.FindGreaseGun((int)CategoryDetail.CategoryDetailCopy.GreaseGunId).GreaseGunID;
                                }
                                else
                                {
                                    cmbGreaseGunType.Appearance.BackColor = Color.Red;
                                }

                                // The copied record time is applied without a null check, so a
                                // null value clears the box.
                                txtAcquisitionTime.Value = CategoryDetail.CategoryDetailCopy.Recordtime;

                                // The copied quantity is applied last as a manual value. This pins
                                // it over the automatic value that earlier steps computed and
                                // disables replenishment.
                                if (CategoryDetail.CategoryDetailCopy.MaxGreaseQty != null)
                                {
                                    setGreaseQtyFromGram(Convert.ToInt32(CategoryDetail.CategoryDetailCopy.MaxGreaseQty));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base Form
        /// dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
