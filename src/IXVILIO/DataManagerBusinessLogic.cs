/*
 * Imports a tab-separated measurement file into the node tree inside a caller-supplied database
 * transaction, and reports progress and the outcome to an import form. Import first checks the
 * header and the column count. It then builds a chain of nodes: the rescue node, a DM branch node,
 * a folder named after today's date, then a route node, point node and category whenever the row's
 * keys change, and one measurement per row. CreateNode, CreateCategory and CreateMeasurement do
 * the saving through the node, sensor and measurement business logic, and the latter two bump a
 * shared counter that the Statistics property turns into a summary. When Import ends, its finally
 * block calls one of the form's completion delegates and signals the stopped event.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;


namespace UltraWave_Suite.IXVILIO
{
    /// <summary>
    /// Holds the file path, the form used for progress callbacks, and counters that accumulate over
    /// every call made on the same instance.
    /// </summary>
    public class DataManagerBusinessLogic
    {
        #region "Member"

        /// <summary>
        /// Path of the file opened by Import; only the four-argument constructor sets it, so it is
        /// null after the parameterless one.
        /// </summary>
        private String DMDataFile;

        /// <summary>
        /// Supplies the localized texts used by Statistics and the cancellation messages passed to
        /// the form.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.IXVILIO.SDT170Strings", Assembly.GetExecutingAssembly());
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Counts the categories and measurements created through this instance; it is never reset,
        /// so Statistics reports totals since construction.
        /// </summary>
        private Statistics _Counter = new Statistics();
        /// <summary>
        /// Rebuilt from scratch on every read of Statistics.
        /// </summary>
        private String _OperationStatistics = string.Empty;

        //Barre de progression gestion des threads
        ManualResetEvent m_EventStop;
        /// <summary>
        /// Set in Import's finally block, so a thread waiting on it is released whether the import
        /// succeeds, fails or throws.
        /// </summary>
        ManualResetEvent m_EventStopped;

        /// <summary>
        /// Receives progress through its delegates; its p_result flag is both the continuation
        /// check of the loops and the overall outcome, so Import needs it non-null.
        /// </summary>
        frmImportDMData m_form;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Only stores the file name and threading objects; nothing is opened or checked until
        /// Import runs.
        /// </summary>
        public DataManagerBusinessLogic(string fileName, frmImportDMData form, ManualResetEvent eventStop, ManualResetEvent eventStopped)
        {
            DMDataFile = fileName;
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_form = form;
        }

        /// <summary>
        /// Leaves the form, file and events null, so only CreateNode, CreateCategory,
        /// CreateMeasurement and Statistics can be used on such an instance.
        /// </summary>
        public DataManagerBusinessLogic()
        {

        }

        #endregion

        #region "Property"

        /// <summary>
        /// Each read joins three localized strings with the current category and measurement
        /// counts; the resources hold literal backslash-n sequences, which are turned into real
        /// line breaks.
        /// </summary>
        public String Statistics
        {
            get
            {
                _OperationStatistics = _ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n");
                _OperationStatistics += _ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewCategories.ToString();
                _OperationStatistics += _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n") + _Counter.NewMeasurements.ToString();
                return _OperationStatistics;
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Reads the file line by line and returns true only if every row up to the first blank
        /// line or the end of the file was stored. Problems are logged and make it return false
        /// rather than throw, and exceptions raised inside are caught and handled the same way.
        /// fileSize only scales the progress bar, and Trans is shared by every node and category
        /// save.
        /// </summary>
        public bool Import(long fileSize, IDbTransaction Trans)
        {
            bool bret = true;
            int iLoad = 0;

            // These hold the keys of the previous row, and comparing them with the current row
            // decides which nodes and categories must be created. Starting with empty names and -1
            // makes the first row differ from them in the usual case.
            string stationName = "";
            string PointName = "";
            int sensorId = -1;
            string contactType = "";
            string MFLType = "";
            // Reset to true so the result of a previous run does not stop this one; the loops
            // below stop as soon as it turns false.
            m_form.p_result = true;
            try
            {
                //Call the delegate for init progressbar...
                m_form.m_DelegateSetupProgressBar(0, ((int)(fileSize / fileSize)) * 100, 0);

                // The reader is disposed when the block ends, including when a bad row breaks out
                // of the loop or an exception is thrown.
                using (StreamReader Reader = new StreamReader(DMDataFile))
                {
                    string buffer = Reader.ReadLine();
                    int pos;

                    // An empty first line sets bret to false, which keeps the row loop below from
                    // running.
                    if (buffer.Length == 0)
                    {
                        Log.Instance.LogMsg("DM data file is empty.", Log.Level.Error);
                        bret = false;
                    }
                    else
                    {
                        // The first line's length counts toward progress even when it is a header
                        // that gets skipped.
                        iLoad = iLoad + buffer.Length;
                        // A header is recognised only when the line starts with "Route" followed
                        // by a tab; otherwise the first line is treated as data and imported.
                        pos = buffer.IndexOf("Route\t");
                        if (pos == 0)
                        {
                            // Skip header
                            buffer = Reader.ReadLine();
                        }
                        // After a skipped header, an empty second line means the file holds no
                        // rows.
                        if (buffer.Length == 0)
                        {
                            Log.Instance.LogMsg("DM data file has no measurements data.", Log.Level.Error);
                            bret = false;
                        }
                    }

                    //Count the number of column using '\t' as separator.
                    int nbColumn = 0;
                    pos = 0;
                    int posStart = -1;
                    // Counts the tab characters in the first data row. Each field read by getData
                    // must end with a tab, so the tab count equals the number of fields read per
                    // row. For example, "R1\t1\tP1\t6\tS\t3/4/2013\t08:30:00\tC\t4.2\t" has 9
                    // tabs, so nbColumn is 9.
                    while (bret && m_form.p_result && pos >= 0)
                    {
                        pos = buffer.IndexOf('\t', posStart + 1);
                        if (pos >= 0) nbColumn++;
                        posStart = pos;
                    }
                    // For the moment only 9 column, for file generated from scan or manual measurement
                    if (nbColumn < 9)
                    {
                        // Nine tabs are the minimum because each row holds at least nine
                        // tab-terminated fields: route, order, point, sensor ID, sensor name,
                        // date, time, contact type and value.
                        Log.Instance.LogMsg("DM data file is not correct, not enough column.", Log.Level.Error);
                        bret = false;
                    }

                    // Create DM branch node in window explorer.
                    IDbTransaction trans = Trans;
                    // The DM branch is placed under the rescue node; with no rescue node, bret
                    // turns false and no row is read.
                    int? rescueNodeID = _NodeManager.RetrieveRescueNodeID();
                    int? DMNodeId = null;
                    int? parentOfCategoriesNodeId = null;
                    int? parentOfMeasurementsNodeId = null;
                    int? pointNodeId = null;
                    // The category node that receives each measurement; it carries over between
                    // rows and is replaced only when a key changes.
                    MeasurementNode parentOfMeasurements = null;
                    if (rescueNodeID != null)
                    {
                        DMNodeId = CreateNode(BLShared.DMBranchNodeName, string.Empty, (int)rescueNodeID, trans);
                        // Node creation reports failure by returning null, which ends the import.
                        if (DMNodeId == null)
                        {
                            Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                            bret = false;
                        }
                        else
                        {
                            // Create a folder whose name is the date of this import
                            parentOfCategoriesNodeId = CreateNode(String.Format(BLShared.PCCulture, "{0:d}", DateTime.Now), string.Empty, (int)DMNodeId, trans);
                            // The folder name is today's short date in the BLShared.PCCulture
                            // format, and every route node of this run is created beneath it.
                            if (parentOfCategoriesNodeId == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                bret = false;
                            }
                        }
                    }
                    else
                    {
                        Log.Instance.LogMsg("No structure actually loaded, could not import DM data file.", Log.Level.Error);
                        bret = false;
                    }
                    // Import file content
                    string sValRead = "";
                    // A blank line or the end of the file ends the import without error.
                    while (bret && m_form.p_result && (buffer != null) && (buffer.Length > 0))
                    {
                        // Each row adds its character count, without the line break, to the
                        // progress total, so the percentage only approximates the share of the
                        // file's byte size.
                        iLoad = iLoad + buffer.Length;

                        // getData consumes fields from the front of buffer, so the fields must be
                        // read in exactly this order; after each call buffer holds only the rest
                        // of the row.
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read RouteID during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }

                        #region "RouteID"
                        string routeName = sValRead;
                        // A route node is created only when the route differs from the previous
                        // row's, so consecutive rows of one route share a node; a route that comes
                        // back after another one gets a second node.
                        if (routeName != stationName)
                        {
                            // The cast relies on the date folder existing; the loop runs only
                            // while bret is still true, which requires that folder to have been
                            // created.
                            parentOfMeasurementsNodeId = CreateNode(routeName, routeName, (int)parentOfCategoriesNodeId, trans);
                            if (parentOfMeasurementsNodeId == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                bret = false;
                                break;
                            }
                        }
                        #endregion

                        #region "Order"
                        // Not used but check it.
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read Order during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        // Convert.ToInt32 throws on text such as "1a" or an empty field, and that
                        // ends the import.
                        try
                        {
                            int iVal = Convert.ToInt32(sValRead);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert Order during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        #endregion

                        #region "PointID"
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read PointID during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        string pointID = sValRead;
                        // The point node is created again when either the point or the route
                        // changes, so the same point ID under two routes gets separate nodes.
                        if (pointID != PointName || routeName != stationName)
                        {
                            pointNodeId = CreateNode(pointID, pointID, (int)parentOfMeasurementsNodeId, trans);
                            if (pointNodeId == null)
                            {
                                Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
                                bret = false;
                                break;
                            }
                        }
                        #endregion

                        #region "SensorID"

                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read SensorID during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        int sensorTypeId;
                        try
                        {
                            // The sensor number later selects the sensor reference in
                            // CreateCategory; an unmapped number passes here but makes
                            // CreateCategory return null.
                            sensorTypeId = Convert.ToInt32(sValRead);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert SensorID during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        #endregion

                        #region "SensorName"
                        // The sensor name is read only to step past it; the category name comes
                        // from the sensor record instead.
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read SensorName during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        #endregion

                        #region "Date, Time"
                        // The en-US culture fixes both the date and the time layout, whatever the
                        // UI culture is.
                        var culture = new System.Globalization.CultureInfo("en-US");
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read Date during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        string strDate = sValRead;
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read Time during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        string strTime = sValRead;

                        DateTime dtMeasureCreation;
                        try
                        {

                            // The date is read as month/day/year, e.g. 10/11/2012 gives 11 October
                            // 2012; the time as en-US writes it.
                            DateTime date = DateTime.ParseExact(strDate, "M/d/yyyy", culture);
                            // Only the time-of-day part of the parsed time is kept and added to
                            // the date; for example, "3/4/2013" with "2:05:00 PM" gives 4 March
                            // 2013 at 14:05.
                            dtMeasureCreation = date.Add(Convert.ToDateTime(strTime, culture).TimeOfDay);
                        }
                        catch (Exception ex)
                        {
                            // The parser's message is logged so that the rejected date or time
                            // text can be identified.
                            bret = false;
                            Log.Instance.LogMsg("Problem to convert DateTime during import DM data file: " + ex.Message, Log.Level.Error);
                            break;
                        }

                        #endregion

                        #region "Contact Type"
                        // MFLType is only used for Sensor 17 (UH2)
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read Contact Type during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        string sContactType = sValRead;
                        string sMFLType = "";
                        // A tenth tab-terminated field carries the MFL type between the contact
                        // type and the value. With nine fields, sMFLType stays empty, and for
                        // sensor 17 that falls to the default case of CreateCategory.
                        if (nbColumn == 10)
                        {
                            if (getData(ref buffer, ref pos, ref sValRead) == false)
                            {
                                Log.Instance.LogMsg("Problem to read MFL Type during import DM data file.", Log.Level.Error);
                                bret = false;
                                break;
                            }
                            sMFLType = sValRead;
                        }
                        #endregion

                        #region "Create Category"
                        // A new category is needed whenever any key of the row differs from the
                        // previous row; for example, two rows with the same route and point but
                        // sensors 6 then 7 get two categories under the same point node.
                        if (stationName != routeName || PointName != pointID || sensorId != sensorTypeId || contactType != sContactType || MFLType != sMFLType)
                        {
                            parentOfMeasurements = CreateCategory(sensorTypeId, sContactType, sMFLType, (int)pointNodeId, trans);
                            // CreateCategory returns null for sensor numbers it does not map,
                            // which ends the import here.
                            if (parentOfMeasurements == null)
                            {
                                Log.Instance.LogMsg("Problem while measurement node creation during import DM data file.", Log.Level.Error);
                                bret = false;
                                break;
                            }
                        }
                        // The keys are stored after the comparisons, so the next row is compared
                        // with this one.
                        stationName = routeName;
                        PointName = pointID;
                        sensorId = sensorTypeId;
                        contactType = sContactType;
                        MFLType = sMFLType;

                        #endregion

                        #region "Value"
                        if (getData(ref buffer, ref pos, ref sValRead) == false)
                        {
                            Log.Instance.LogMsg("Problem to read Measurement value during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }


                        // Ld.0009365 no culture, parse with en-US only
                        var numberFormat = new NumberFormatInfo();
                        // Setting the decimal separator explicitly makes "12.5" parse as 12.5
                        // whatever the UI culture is.
                        numberFormat.NumberDecimalSeparator = ".";
                        double dMeasure;
                        try
                        {
                            dMeasure = Convert.ToDouble(sValRead, numberFormat);
                        }
                        catch
                        {
                            Log.Instance.LogMsg("Problem to convert measurement value during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }
                        #endregion

                        // Save measurement.
                        if (CreateMeasurement(dMeasure, dtMeasureCreation, parentOfMeasurements, null) == false)
                        {
                            Log.Instance.LogMsg("Problem while measurement data creation during import DM data file.", Log.Level.Error);
                            bret = false;
                            break;
                        }

                        float percentCompleted = (float)iLoad / (float)fileSize;

                        //Call the delegate for update progressbar...
                        m_form.m_DelegateUpdateProgressBar((int)(((float)iLoad / (float)fileSize) * 100));

                        // The next line is read last, so the loop condition sees null at the end
                        // of the file or an empty string at a blank line; both end the import as a
                        // success.
                        buffer = Reader.ReadLine();
                    }
                    // On failure, p_result is cleared so that the finally block reports an error
                    // rather than a cancellation.
                    if (bret == true)
                        m_form.m_DelegateUpdateProgressBar(((int)((fileSize) / fileSize)) * 100);
                    else
                        m_form.p_result = false;
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a missing or unreadable file, becomes a false result like
                // any other failure.
                bret = false;
                m_form.p_result = false;
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // There are three outcomes: completed when the run succeeded and p_result stayed
                // true, String4 when p_result turned false without an error, and String5 for an
                // error. Invoke runs the delegate on the form's UI thread, which lets Import
                // itself run on a worker thread.
                if (bret && m_form.p_result)
                    m_form.Invoke(m_form.m_DelegateProcessCompleted);
                else if (bret)
                    m_form.Invoke(m_form.m_DelegateProcessCancelled, _ResManager.GetString("String4", BLShared.CurrentUICulture));
                else
                    m_form.Invoke(m_form.m_DelegateProcessCancelled, _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n"));

                // Signalled last, after the synchronous Invoke has notified the form, so a waiting
                // thread sees the final state.
                m_EventStopped.Set();
            }
            return bret;
        }


        // Retrieve the tab sepatator next data for the value buffer
        private bool getData(ref string buffer, ref int pos, ref string value)
        {
            // Takes the text before the first tab as value and removes it, together with the tab,
            // from buffer; for example, buffer "R1\t3\t" yields value "R1" and leaves "3\t". With
            // no tab left it returns false and leaves value and buffer unchanged, so a last field
            // without a trailing tab is never read. pos receives the tab's index.
            bool bret = true;
            pos = buffer.IndexOf('\t');
            if (pos < 0)
            {
                bret = false;
            }
            else
            {
                value = buffer.Substring(0, pos);
                buffer = buffer.Remove(0, pos + 1);
            }
            return bret;
        }

        public Nullable<int> CreateNode(string nodeName, string nodeName170, int parentID, IDbTransaction Trans)
        {
            // Import treats a null result as a failed save.
            return _NodeManager.SaveTreeNodeAndRetrieveID(parentID, nodeName, nodeName170, Trans);
        }

        public MeasurementNode CreateCategory(int sensorID, string contactType, string MFLType, int parentOfCategories, IDbTransaction Trans)
        {
            // Maps the file's sensor number to a sensor reference string, using the contact type
            // for sensor 22 or the MFL type for sensor 17. It names the category after that sensor
            // and saves it under the given point node. An unlisted sensor number leaves the
            // reference empty, so nothing is saved, the counter is untouched and null is returned.
            MeasurementNode newMeasurementNode = null;
            String refSensor = string.Empty;

            switch (sensorID)
            {
                case 22:
                    // The contact type matches either a numeric code or a short text code; for
                    // example, both "24" and "M" select the same reference.
                    switch (contactType)
                    {
                        case "23":
                        case "SM":
                            refSensor = "0x0219";
                            break;
                        case "24":
                        case "M":
                            refSensor = "0x0229";
                            break;
                        case "25":
                        case "US":
                            refSensor = "0x0239";
                            break;
                        default:
                            refSensor = "0x0209"; // For safety : if string not known, P200-70/M
                            break;
                    }
                    break;
                case 17: // UH2
                    // The MFL type likewise accepts a numeric code or a name, so "7" and "LP1K"
                    // are equivalent; an empty value from a nine-field file falls to the default
                    // case.
                    switch (MFLType)
                    {
                        case "0":
                        case "LP5K":
                            refSensor = "0x0A03"; // MFL_LP5k
                            break;
                        case "1":
                        case "LP200":
                            refSensor = "0x0A01"; // MFL_LP200
                            break;
                        case "7":
                        case "LP1K":
                            refSensor = "0x0A02"; // MFL_LP1k
                            break;
                        case "2":
                        case "HP25":
                            refSensor = "0x0A04"; // MFL_HP25
                            break;
                        case "3":
                        case "HP1K":
                            refSensor = "0x0A05"; // MFL_HP1k
                            break;
                        default:
                            refSensor = "0x0A00"; // For safety : if string not known, auto guess MFL_LP200
                            break;
                    }
                    break;
                case 0:
                    refSensor = "0x020A"; // G200-70K
                    break;
                case 5:
                    refSensor = "0x020B"; // G200-70/M
                    break;
                case 6:
                    refSensor = "0x0203";// G30-27
                    break;
                case 7:
                    refSensor = "0x0202";// G50-32
                    break;
                case 8:
                    refSensor = "0x0204";// G130-65
                    break;
                case 9:
                    refSensor = "0x0205";// G150-70
                    break;
                case 10:
                    refSensor = "0x0201";// P101-70 S
                    break;
                case 18:
                    refSensor = "0x0209";// P200-70/M
                    break;
                case 19:
                    refSensor = "0x0901";// P1K-100
                    break;
                case 20:
                    refSensor = "0x0601";// P110-50/M
                    break;
                case 21:
                    refSensor = "0x0801";// P25K-200
                    break;
                // Sensors 19 and 23 map to the same reference, so both produce categories of the
                // same sensor.
                case 23:
                    refSensor = "0x0901";// P1K-100
                    break;
            }
            if (refSensor != string.Empty)
            {
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                // The record supplies the sensor's name and the flags that choose the category
                // name's suffix.
                Sensor.Sensor sensorSelected = sensorManager.RetrieveSensor(refSensor);

                string measName = string.Empty;
                // Extended sensors get a dynamic mode suffix, basic ultrasound sensors get a
                // static mode suffix or the plain name, and all other sensors use the plain name;
                // for example, a basic ultrasound sensor named "X" that is flagged static raw
                // gives "X(ST-Rw)".
                if (sensorSelected.IsExtended)
                {
                    if (sensorSelected.IsDynamicHeterodyned)
                        measName = sensorSelected.SensorName + "(DY-Ht)";
                    else if (sensorSelected.IsDynamicRaw)
                        measName = sensorSelected.SensorName + "(DY-Rw)";
                }
                else if (sensorSelected.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
                {
                    if (sensorSelected.IsStaticHeterodyned)
                        measName = sensorSelected.SensorName + "(ST-Ht)";
                    else if (sensorSelected.IsStaticRaw)
                        measName = sensorSelected.SensorName + "(ST-Rw)";
                    else
                        measName = sensorSelected.SensorName;
                }
                else
                {
                    measName = sensorSelected.SensorName;
                }
                
                // Saved within Trans, the same transaction as the nodes that Import creates.
                newMeasurementNode = _NodeManager.SaveCategoryAndRetrieve(measName, parentOfCategories, refSensor, Trans);
                _Counter.NewCategories++;
            }
            return newMeasurementNode;
        }


        public bool CreateMeasurement(double measure, DateTime dateTimeMeas, MeasurementNode parentOfMeasurements, Nullable<int> instSerial)
        {
            // Rounds the value to one decimal before saving, so 4.26 becomes 4.3. The measurement
            // count is incremented only when SaveMeasurement reports success. Unlike the node
            // saves, it takes no transaction argument.
            bool bret = false;
            // A new manager is built for each row, bound to the category node the measurement
            // belongs to.
            MeasurementBusinessLogic measurementMgr = new MeasurementBusinessLogic(parentOfMeasurements);
            if (measurementMgr.SaveMeasurement(dateTimeMeas, Math.Round(measure, 1), true, false, instSerial))
            {
                _Counter.NewMeasurements++;
                bret = true;
            }
            return bret;
        }
        #endregion
    }
}
