/*
 * Reads the two reference tables into lists of FFTPoint and WindowType objects, one object per
 * row. Every column is converted with Convert.ToInt32 or ToString, and an empty table gives an
 * empty list. The queries sort FFT points by point_number and window types by wt_code, so each
 * list comes in ascending order of that value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemReference
{
    /// <summary>
    /// The fixed reference lists the settings choose from: FFT points (tbl_mast_fftpoints) and
    /// window functions (tbl_mast_windowtypes), seeded at the first start.
    /// </summary>
    public class SysRefBusinessLogic : DataAccess
    {
        public List<FFTPoint> RetrieveFFTPoints()
        {
            List<FFTPoint> points = new List<FFTPoint>();
            // A NULL in any of these columns makes Convert.ToInt32 throw, so each row must hold
            // all three values; the same holds for wt_id and wt_code below.
            foreach (DataRow row in ExecuteTable("select point_id, point_number, point_lines from tbl_mast_fftpoints order by point_number;").Rows)
                points.Add(new FFTPoint
                {
                    PointID = Convert.ToInt32(row["point_id"]),
                    PointNumber = Convert.ToInt32(row["point_number"]),
                    PointLines = Convert.ToInt32(row["point_lines"])
                });
            return points;
        }

        public List<WindowType> RetrieveWindowTypes()
        {
            List<WindowType> windows = new List<WindowType>();
            foreach (DataRow row in ExecuteTable("select wt_id, wt_code, wt_name from tbl_mast_windowtypes order by wt_code;").Rows)
                windows.Add(new WindowType
                {
                    WindowTypeID = Convert.ToInt32(row["wt_id"]),
                    WindowTypeCode = Convert.ToInt32(row["wt_code"]),
                    WindowTypeName = row["wt_name"].ToString()
                });
            return windows;
        }
    }
}
