using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemReference
{
    /// <summary>
    /// A number of FFT points with its number of lines.
    /// </summary>
    public class FFTPoint
    {
        public int PointNumber { get; set; }
        public string PointLines { get; set; }
    }

    /// <summary>
    /// A window function of the FFT.
    /// </summary>
    public class WindowType
    {
        public int WindowTypeCode { get; set; }
        public string WindowTypeName { get; set; }
    }

    /// <summary>
    /// The fixed reference lists of the settings (tbl_sys_fftpoints, tbl_sys_windowtypes).
    /// </summary>
    public class SysRefBusinessLogic : DataAccess
    {
        public List<FFTPoint> RetrieveFFTPoints()
        {
            List<FFTPoint> points = new List<FFTPoint>();
            foreach (DataRow row in ExecuteTable("select point_number, point_lines from tbl_sys_fftpoints order by point_number;").Rows)
                points.Add(new FFTPoint { PointNumber = Convert.ToInt32(row["point_number"]), PointLines = row["point_lines"].ToString() });
            return points;
        }

        public List<WindowType> RetrieveWindowTypes()
        {
            List<WindowType> types = new List<WindowType>();
            foreach (DataRow row in ExecuteTable("select window_code, window_name from tbl_sys_windowtypes order by window_code;").Rows)
                types.Add(new WindowType { WindowTypeCode = Convert.ToInt32(row["window_code"]), WindowTypeName = row["window_name"].ToString() });
            return types;
        }
    }
}
