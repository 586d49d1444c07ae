/*
 * Reads and writes T_Facilities rows for device management. Rows are found by two different keys:
 * n_ID is used by GetFacilitiesByID and DeleteFacilitiesByID, while n_FacilitiesID is used by
 * GetFacilitiesByNO, UpdateFacilitiesNote and UpdateTimeByID, so callers must pass the matching
 * one. n_Note holds a connection text that UpdateFacilitiesNote writes and GetAllYLJFacilities
 * filters on. Reads fill a caller's DataTable through AutoFill, and writes go through AutoUpdate
 * or ExecuteNonQuerySql.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using SafeBodyguard.DAL.BaseClass;
/// <summary>
///FacilitiesService(FacilitiesService) 安装设施服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class FacilitiesService : DataAccessBase
    {
        /// <summary>
        /// 根据编号获取设施信息
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <param name="id">设备编号</param>
        public void GetFacilitiesByID(DataTable dt, string id)
        {
             // This looks up by n_ID, not by n_FacilitiesID; GetFacilitiesByNO is the lookup by
             // n_FacilitiesID.
             string strSql = "select * from T_Facilities where n_ID =" + SqlText.Number(id);
             AutoFill(dt, strSql);
        }
        /// <summary>
        /// 存储设施
        /// </summary>
        /// <param name="dt"></param>
        public void SaveFacilities(DataTable dt)
        {
            AutoUpdate(dt, "T_Facilities");
        }
        /// <summary>
        /// 根据设施id删除设施
        /// </summary>
        /// <param name="id">设施id</param> 
        public void DeleteFacilitiesByID(string id)
        {
            string strSql = "delete from T_Facilities where n_ID =" + SqlText.Number(id);
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 设施绑定类型
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type">类型：1：人脸识别设备，2：IC卡验证设备,3：可视网络对讲主机,4：透射识别设备</param>
        public void GetFacilitiesByType(DataTable dt,string type)
        {
            string strSql="";
            if(type == "1"){
                // A request for type 1 also returns type 4 rows, while every other type matches
                // only itself. Both branches order by n_ID ascending.
                strSql = "select * from T_Facilities where n_FacilitiesType ='" + SqlText.Quote(type) + "' or n_FacilitiesType ='4' order by n_ID asc";
            }else{
                 strSql = "select * from T_Facilities where n_FacilitiesType ='" + SqlText.Quote(type) + "' order by n_ID asc";
            }
             AutoFill(dt, strSql);
            
        }
        /// <summary>
        /// 根据设备编号修改设施备注
        /// </summary>
        /// <param name="type">0，全部修改，1 单个修改</param>
        /// <param name="id">设施编号</param>
        /// <param name="state">状态</param>
        public void UpdateFacilitiesNote(int type,string id, string state)
        {
            string strSql = "";
            // With type 0, id and state are ignored and every row is marked 未连接. Any other type
            // value updates only the row whose n_FacilitiesID equals id.
            if (type == 0)
            {
                strSql = "update T_Facilities set n_Note ='未连接'";
            }
            else
            {
                strSql = "update T_Facilities set n_Note ='" + SqlText.Quote(state) + "' where n_FacilitiesID = " + SqlText.Number(id);
            }
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 获取所有设施
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllFacilities(DataTable dt)
        {
            string strSql = "select * from T_Facilities";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 获取所有验证设施编号
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type">透射：2，单双路识别：1</param>
        public void GetAllYLJFacilities(DataTable dt, string type)
        {
            // Only rows whose n_Note is exactly 已连接 match. Unlike GetFacilitiesByType, type 1 is
            // not widened to include type 4.
            string strSql = "select * from T_Facilities where n_Note ='已连接' and n_FacilitiesType ='"+SqlText.Quote(type)+"'";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 使用sql语句，查询设施
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sql"></param>
        public void GetFacilitiesBySQL(DataTable dt, string sql)
        {
            // The caller's SQL is passed on unchanged, so the caller must supply the whole
            // statement.
            AutoFill(dt, sql);
        }
        /// <summary>
        /// 根据ip查询设备
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="ip"></param>
        public void GetFacilitiesByIP(DataTable dt,string ip) 
        {
            // The IP is compared as exact text, so an address written differently does not match.
            string strSql = "select * from T_Facilities where n_FacilitiesIP ='" + SqlText.Quote(ip) + "'";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据设施id获取设施信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="id"></param>
        public void GetFacilitiesByNO(DataTable dt, string id)
        {
            string strSql = "select * from T_Facilities where n_FacilitiesID =" + SqlText.Number(id);
            AutoFill(dt, strSql); 
        }
        /// <summary>
        /// 根据设施编号更新时间
        /// </summary>
        /// <param name="id"></param>
        public void UpdateTimeByID(string id)
        {
            // The row is chosen by n_FacilitiesID, not n_ID. lasttime is set to the current local
            // time, written as quoted text.
            string strSql = "update T_Facilities set lasttime = '" + DateTime.Now + "' where n_FacilitiesID=" + SqlText.Number(id);
            ExecuteNonQuerySql(strSql); 
        }
    }
}
