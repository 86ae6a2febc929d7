
using System.Resources;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Alarm;




namespace UltraWave_Suite.ReadingsMatrix.Model
    {
        /// <summary>
        /// One cell of the readings matrix: a value, its unit, the trigger field it belongs to and
        /// the alarm level it was graded at.
        /// </summary>
        public class IndicatorMatrix
        {
            #region data Members
                private double? indicatorValue;
                private string indicatorUnit = string.Empty;
                private AlarmBusinessLogic.FieldsOnTrigger? indicatorTriggerField;
                private AlarmLevel indicatorAlarmLevel;
                /// <summary>
                /// The caption lookup uses the same resource base name as IndicatorMatrixStrings,
                /// but it calls the ResourceManager directly with the application UI culture.
                /// </summary>
                private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.ReadingsMatrix.Model.IndicatorMatrixStrings", System.Reflection.Assembly.GetExecutingAssembly());
            #endregion

            #region Constructor
                public IndicatorMatrix()
                {

                }
            #endregion


            #region Properties
            public double? IndicatorValue
                {
                    get { return indicatorValue; }
                    set { indicatorValue = value; }
                }
            /// <summary>
            /// Returns an empty string for a missing value. RMS acceleration, RMS speed and grease
            /// quantity keep up to two decimals, and all other fields keep one. For example, 3.456
            /// shows as "3.46" or "3.5", and 2.0 shows as "2".
            /// </summary>
            public string IndicatorValueFormatted
                {
                    get {
                            if (!indicatorValue.HasValue) return string.Empty;

                            // Comparing the nullable field with an enum value is false when the
                            // field is null, so an unset field uses the one-decimal format.
                            if (indicatorTriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration
                             || indicatorTriggerField == AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed
                             || indicatorTriggerField == AlarmBusinessLogic.FieldsOnTrigger.GreaseQty) return indicatorValue.Value.ToString("0.##");
                            else  return indicatorValue.Value.ToString("0.#");
                        }
                }

            
            public string IndicatorUnit
                {
                    get { return indicatorUnit; }
                    set { indicatorUnit = value; }
                }
            public AlarmBusinessLogic.FieldsOnTrigger?  IndicatorTriggerField
                {
                    get { return indicatorTriggerField; }
                    set { indicatorTriggerField = value; }
                }
            public AlarmLevel IndicatorAlarmLevel
                {
                    get { return indicatorAlarmLevel; }
                    set { indicatorAlarmLevel = value; }
                }    
            #endregion


            #region Override Methods
            /// <summary>
            /// Returns the localized caption for the trigger field, or an empty string when the
            /// field is unset or not listed. It does not include the value or unit.
            /// </summary>
            public override string ToString()
                {
                    string DescriptionString = string.Empty;

                    switch (indicatorTriggerField)
                    {
                        case AlarmBusinessLogic.FieldsOnTrigger.USRMS:
                            // Captions come from BLShared.CurrentUICulture, not from the thread
                            // culture. Captions can be the same across fields, so ultrasound and
                            // acceleration RMS both show "RMS" in the neutral strings.
                            DescriptionString = _ResManager.GetString("USRMS_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS:
                            DescriptionString = _ResManager.GetString("USMaxRMS_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.USPeak:
                            DescriptionString = _ResManager.GetString("USPeak_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor:
                            DescriptionString = _ResManager.GetString("USCF_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.GreaseQty:
                            DescriptionString = _ResManager.GetString("GreaseQty_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration:
                            DescriptionString = _ResManager.GetString("AccRMS_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration:
                            DescriptionString = _ResManager.GetString("AccPeak_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration:
                            DescriptionString = _ResManager.GetString("AccCF_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed:
                            DescriptionString = _ResManager.GetString("VelRMS_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity:
                            DescriptionString = _ResManager.GetString("RelativeHumidity_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.Dry:
                            DescriptionString = _ResManager.GetString("DryTemp_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.Temperature:
                            DescriptionString = _ResManager.GetString("Temp_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.RPM:
                            DescriptionString = _ResManager.GetString("RPM_txt", BLShared.CurrentUICulture);
                            break;

                        case AlarmBusinessLogic.FieldsOnTrigger.MFL:
                            DescriptionString = _ResManager.GetString("MFL_txt", BLShared.CurrentUICulture);
                            break;

                        default:
                            DescriptionString = string.Empty;
                            break;
                    }

                    return DescriptionString;
                }
            #endregion
        }
}
namespace UltraWave_Suite.ReadingsMatrix.Model {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IndicatorMatrixStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IndicatorMatrixStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created lazily without a lock. Two threads racing here would each build a
                // manager, and the last one assigned is kept.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("UltraWave_Suite.ReadingsMatrix.Model.IndicatorMatrixStrings", typeof(IndicatorMatrixStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // A null value here means lookups fall back to the current thread UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crest.
        /// </summary>
        internal static string AccCF_txt {
            get {
                return ResourceManager.GetString("AccCF_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peak.
        /// </summary>
        internal static string AccPeak_txt {
            get {
                return ResourceManager.GetString("AccPeak_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS.
        /// </summary>
        internal static string AccRMS_txt {
            get {
                return ResourceManager.GetString("AccRMS_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dry.
        /// </summary>
        internal static string DryTemp_txt {
            get {
                return ResourceManager.GetString("DryTemp_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grease Qty.
        /// </summary>
        internal static string GreaseQty_txt {
            get {
                return ResourceManager.GetString("GreaseQty_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  MFL.
        /// </summary>
        internal static string MFL_txt {
            get {
                return ResourceManager.GetString("MFL_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relative Humidity.
        /// </summary>
        internal static string RelativeHumidity_txt {
            get {
                return ResourceManager.GetString("RelativeHumidity_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RPM.
        /// </summary>
        internal static string RPM_txt {
            get {
                return ResourceManager.GetString("RPM_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp.
        /// </summary>
        internal static string Temp_txt {
            get {
                return ResourceManager.GetString("Temp_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Crest.
        /// </summary>
        internal static string USCF_txt {
            get {
                return ResourceManager.GetString("USCF_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max RMS.
        /// </summary>
        internal static string USMaxRMS_txt {
            get {
                return ResourceManager.GetString("USMaxRMS_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peak.
        /// </summary>
        internal static string USPeak_txt {
            get {
                return ResourceManager.GetString("USPeak_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS.
        /// </summary>
        internal static string USRMS_txt {
            get {
                return ResourceManager.GetString("USRMS_txt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vel RMS.
        /// </summary>
        internal static string VelRMS_txt {
            get {
                return ResourceManager.GetString("VelRMS_txt", resourceCulture);
            }
        }
    }
}
