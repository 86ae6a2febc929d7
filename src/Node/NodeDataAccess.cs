/*
 * Links system images to a node by writing rows to tbl_mast_nodeimages inside a transaction
 * supplied by the caller. UpdateNodeImages removes the node's links to images of one type and then
 * calls SaveNodeImages to insert the new list as one batched command. Both methods build their SQL
 * in the inherited _sSQL field and rethrow any database error to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        private bool SaveNodeImages(List<SysImage> CurrentImages, int CurrentNodeID, IDbTransaction Trans)
        {
            // An empty list returns false without running any SQL.
            if(CurrentImages.Count == 0)
                return false;

            _sSQL = string.Empty;
            // Each image adds one insert statement, so three images give three statements run in a
            // single ExecuteNonQuery call.
            for(int i = 0; i < CurrentImages.Count; i++)
            {
                _sSQL += string.Format("insert into tbl_mast_nodeimages (node_id, img_id) values ({0},{1});", CurrentNodeID, CurrentImages[i].ImageID);
            }

            IDbCommand _cmd = this._Database.GetCommand();
            _cmd.CommandText = _sSQL;
            _cmd.Connection = this._Database.GetConnection();
            _cmd.Transaction = Trans;

            try
            {
                _cmd.ExecuteNonQuery();
                return true;
            }
            catch(Exception Ex)
            {
                throw Ex;
            }
        }

        private bool UpdateNodeImages(ImageBusinessLogic.ImageTypes ImageType, List<SysImage> CurrentImages, int CurrentNodeID, IDbTransaction Trans)
        {
            // ImageType.GetHashCode() is used as the img_type number, so links to images of other
            // types stay in place.
            _sSQL = string.Format("delete from tbl_mast_nodeimages where node_id={0} and img_id in (select img_id from tbl_mast_sysimages where img_type={1});", CurrentNodeID, ImageType.GetHashCode());
            IDbCommand _cmd = this._Database.GetCommand();
            _cmd.CommandText = _sSQL;
            _cmd.Connection = this._Database.GetConnection();
            _cmd.Transaction = Trans;
            
            try
            {
                _cmd.ExecuteNonQuery();
                
                // An empty list only clears that type's links and still returns true, because the
                // result of SaveNodeImages is ignored.
                if(CurrentImages.Count > 0)
                {
                    SaveNodeImages(CurrentImages, CurrentNodeID, Trans);
                }
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
