using System;
using System.Collections.Generic;
using System.Data;

namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// The cursors saved on a reading's waveform (tbl_trans_cursorpositions) and the comments
    /// saved on the peaks of its spectrum (tbl_trans_peakcomments).
    /// </summary>
    public partial class DomainGraphBusinessLogic
    {
        private DomainGraphDataAccess _DataAccess = new DomainGraphDataAccess();

        public List<GraphCursor> RetrieveCursors(int NodeID, int MeasurementID)
        {
            List<GraphCursor> cursors = new List<GraphCursor>();
            foreach (DataRow row in _DataAccess.RetrieveCursorRows(NodeID, MeasurementID).Rows)
            {
                GraphCursor cursor = new GraphCursor((CursorTypes)Convert.ToInt32(row["cursor_type"]));
                cursor.CursorPositionID = Convert.ToInt32(row["cursor_id"]);
                cursor.NodeID = NodeID;
                cursor.MeasurementID = MeasurementID;
                // A null cursor time stays null rather than becoming zero.
                cursor.CursorTimeValue = row["cursor_time"] == DBNull.Value ? (double?)null : Convert.ToDouble(row["cursor_time"]);
                // A null comment reads back as an empty string, since DBNull converts to "".
                cursor.CursorComment = row["cursor_comment"].ToString();
                cursors.Add(cursor);
            }
            return cursors;
        }

        /// <summary>
        /// Replaces the reading's saved cursors with the given ones.
        /// </summary>
        public void SaveCursors(int NodeID, int MeasurementID, List<GraphCursor> Cursors)
        {
            // All saved cursors are deleted before the inserts, and an empty list leaves none. No
            // transaction is begun here, so a failing insert leaves the earlier rows deleted
            // unless the caller holds one open.
            _DataAccess.DeleteCursors(NodeID, MeasurementID);
            foreach (GraphCursor cursor in Cursors)
                _DataAccess.SaveCursor(NodeID, MeasurementID, cursor);
        }

        public List<PeakComment> RetrievePeakComments(int WaveID, int SpecialFFTFunction)
        {
            List<PeakComment> comments = new List<PeakComment>();
            foreach (DataRow row in _DataAccess.RetrievePeakCommentRows(WaveID, SpecialFFTFunction).Rows)
            {
                PeakComment comment = new PeakComment();
                comment.PeakCommentID = Convert.ToInt32(row["comment_id"]);
                comment.WaveID = WaveID;
                comment.PeakXCordinate = Convert.ToDouble(row["peak_x"]);
                comment.PeakYCordinate = Convert.ToDouble(row["peak_y"]);
                comment.CommentXCordinate = Convert.ToDouble(row["comment_x"]);
                comment.CommentYCordinate = Convert.ToDouble(row["comment_y"]);
                comment.CommentText = row["comment_text"].ToString();
                // Taken from the argument, because the select does not return special_fft.
                comment.SpecialFFTFunction = SpecialFFTFunction;
                comments.Add(comment);
            }
            return comments;
        }

        /// <summary>
        /// Replaces the saved comments of the wave file's spectrum with the given ones.
        /// </summary>
        public void SavePeakComments(int WaveID, int SpecialFFTFunction, List<PeakComment> Comments)
        {
            // As with cursors, everything under this wave and spectrum function is deleted first,
            // and an empty list clears them.
            _DataAccess.DeletePeakComments(WaveID, SpecialFFTFunction);
            foreach (PeakComment comment in Comments)
            {
                // Stamps the caller's objects with the key they are saved under, overwriting their
                // own WaveID and SpecialFFTFunction.
                comment.WaveID = WaveID;
                comment.SpecialFFTFunction = SpecialFFTFunction;
                _DataAccess.SavePeakComment(comment);
            }
        }
    }

    public class DomainGraphDataAccess : Database.DataAccess
    {
        public DataTable RetrieveCursorRows(int NodeID, int MeasurementID)
        {
            // Ordered by cursor_id, so repeated reads return the cursors in the same order.
            return ExecuteTable("select cursor_id, cursor_type, cursor_time, cursor_comment from tbl_trans_cursorpositions where node_id=@node_id and mes_id=@mes_id order by cursor_id;",
                Parameter("node_id", NodeID), Parameter("mes_id", MeasurementID));
        }

        public void DeleteCursors(int NodeID, int MeasurementID)
        {
            ExecuteSQL("delete from tbl_trans_cursorpositions where node_id=@node_id and mes_id=@mes_id;", Parameter("node_id", NodeID), Parameter("mes_id", MeasurementID));
        }

        public void SaveCursor(int NodeID, int MeasurementID, GraphCursor Cursor)
        {
            // cursor_id is not written, so the database assigns new ids and CursorPositionID on
            // the given cursors goes unused.
            ExecuteSQL("insert into tbl_trans_cursorpositions (node_id, mes_id, cursor_type, cursor_time, cursor_comment) values (@node_id, @mes_id, @cursor_type, @cursor_time, @cursor_comment);",
                Parameter("node_id", NodeID), Parameter("mes_id", MeasurementID), Parameter("cursor_type", (int)Cursor.CursorType),
                Parameter("cursor_time", Cursor.CursorTimeValue), Parameter("cursor_comment", Cursor.CursorComment));
        }

        public DataTable RetrievePeakCommentRows(int WaveID, int SpecialFFTFunction)
        {
            return ExecuteTable("select comment_id, peak_x, peak_y, comment_x, comment_y, comment_text from tbl_trans_peakcomments where wave_id=@wave_id and special_fft=@special_fft order by comment_id;",
                Parameter("wave_id", WaveID), Parameter("special_fft", SpecialFFTFunction));
        }

        public void DeletePeakComments(int WaveID, int SpecialFFTFunction)
        {
            ExecuteSQL("delete from tbl_trans_peakcomments where wave_id=@wave_id and special_fft=@special_fft;", Parameter("wave_id", WaveID), Parameter("special_fft", SpecialFFTFunction));
        }

        public void SavePeakComment(PeakComment Comment)
        {
            ExecuteSQL("insert into tbl_trans_peakcomments (wave_id, special_fft, peak_x, peak_y, comment_x, comment_y, comment_text) values (@wave_id, @special_fft, @peak_x, @peak_y, @comment_x, @comment_y, @comment_text);",
                Parameter("wave_id", Comment.WaveID), Parameter("special_fft", Comment.SpecialFFTFunction), Parameter("peak_x", Comment.PeakXCordinate), Parameter("peak_y", Comment.PeakYCordinate),
                Parameter("comment_x", Comment.CommentXCordinate), Parameter("comment_y", Comment.CommentYCordinate), Parameter("comment_text", Comment.CommentText));
        }
    }
}
