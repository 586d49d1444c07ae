/*
 * Stores, reads and clears card-swipe records in T_CreditCardRecords, moving each record through
 * two '0'/'1' flags. For sync, GetAllSynCreditCard reads rows with s_Update '0', and
 * UpdateSynCreditCard then sets those same rows to '1'. For announcing, GetCardRecordsNoPhoto and
 * GetAllSpeakCreditCard read rows with s_Speak '0', and UpdateCardRecordsNoPhoto or
 * UpdateSpeakCreditCard set them to '1'. Old records are removed by a time cutoff, either with or
 * without a copy to BakCreditCardRecords.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using SafeBodyguard.DAL.BaseClass;
/// <summary>
///CreditCardService 刷卡记录处理服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class CreditCardService : DataAccessBase
    {
        /// <summary>
        /// u盘同步
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllSynCreditCard(DataTable dt)
        {
            // Because of the inner joins to T_User and T_Class, a record whose user is missing, or
            // whose user's classid has no T_Class row, is never read here. Such a record is
            // therefore never flagged by UpdateSynCreditCard.
            string strSql = "SELECT T_CreditCardRecords.n_Time, T_CreditCardRecords.n_UserID, T_User.username, T_User.classid, T_Class.n_ClassName,"
                           + " T_User.usertype FROM (T_CreditCardRecords INNER JOIN T_User ON T_CreditCardRecords.n_UserID = T_User.uid) "
                           + "INNER JOIN T_Class ON T_User.classid = T_Class.n_ID WHERE (((T_CreditCardRecords.s_Update)='0'))";
             AutoFill(dt, strSql);
        }
        /// <summary>
        /// u盘同步更新
        /// </summary>
        /// <param name="dt">the rows GetAllSynCreditCard read; a record stored since then stays unsent</param>
        public void UpdateSynCreditCard(DataTable dt)
        {
            // Rows are matched on the n_Time and n_UserID pair, so two records that share both
            // values are flagged together. The s_Update ='0' test leaves rows already at '1'
            // untouched, and an empty table runs no statement.
            string strSql = "update T_CreditCardRecords set s_Update ='1' where s_Update ='0' and n_Time = @p0 and n_UserID = @p1";
            foreach (DataRow row in dt.Rows)
            {
                ExecuteNonQuerySql(strSql, row["n_Time"], row["n_UserID"]);
            }

        }

        /// <summary>
        /// 存储刷卡记录
        /// </summary>
        /// <param name="dt"></param>
        public void SaveCardRecords(DataTable dt)
        {
            AutoUpdate(dt, "T_CreditCardRecords");
        }
        /// <summary>
        /// 获取某人从某一时间到某一时间之间的记录次数
        /// </summary>
        /// <param name="dt">dt</param>
        /// <param name="uid">用户关键码</param>
        /// <param name="firsttime">起始时间</param>
        /// <param name="lasttime">终止时间</param>
        public void GetCardRecordsByCount(DataTable dt,string uid,string firsttime,string lasttime)
        {
            // Both bounds are strict, so records exactly at firsttime or lasttime are left out.
            // Rows come newest first, and the rows themselves are returned rather than a count.
            string strSql = "select * from T_CreditCardRecords where n_UserID =" + SqlText.Number(uid) + " and n_Time >#" + SqlText.Date(firsttime) + "# and n_Time<#" + SqlText.Date(lasttime) + "# order by n_Time desc";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 获取待提示人信息，只查当前卡类型消息，不查共用类型消息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cardtype">提示的卡类型</param>
        public void GetCardRecordsNoPhoto(DataTable dt,string cardtype)
        {
            string strSql = "select * from T_CreditCardRecords where s_Speak ='0' and n_CardType='" + SqlText.Quote(cardtype) + "' order by n_Time desc";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 把待播报人员状态修改为已提示
        /// </summary>
        /// <param name="PhotoID"></param>
        public void UpdateCardRecordsNoPhoto(string PhotoID)
        {
            // Every record with this n_PhotoID is set to '1', whatever its time or its current
            // s_Speak value.
            string strSql = "update T_CreditCardRecords set s_Speak ='1' where n_PhotoID = '"+ SqlText.Quote(PhotoID)+"'";
            ExecuteNonQuerySql(strSql);
        }
        

        /// <summary>
        /// 根据刷卡记录时间和个人编号获取刷卡记录
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="time"></param>
        /// <param name="uid"></param>
        public void GetByTime(DataTable dt, string time, string uid)
        {
            string strSql = "select * from T_CreditCardRecords where n_Time =#" + SqlText.Date(time) + "# and n_UserID =" + SqlText.Number(uid);
            AutoFill(dt, strSql); 
            
        }

        /// <summary>
        /// 根据photoid查询刷在记录
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="photoid">logpic</param>
        public void GetCardRecordsByPhotoID(DataTable dt, string photoid)
        {
            string strSql = "select * from T_CreditCardRecords where n_PhotoID ='"+SqlText.Quote(photoid)+"' order by n_Time desc"; 
            AutoFill(dt, strSql); 
        }
        /// <summary>
        /// 备份某一时间之前的刷卡记录
        /// </summary>
        /// <param name="time"></param>
        public void BakCardRecordsByTime(DateTime time)
        {
            // The copy must run before the delete so the rows still exist to be copied. Both
            // statements use the same cutoff, so a record exactly at time is neither copied nor
            // deleted. Because of SELECT *, BakCreditCardRecords must accept T_CreditCardRecords'
            // columns in the same order.
            string strSql0 = "INSERT INTO BakCreditCardRecords SELECT * FROM T_CreditCardRecords where n_Time < #"+time+"#";
            ExecuteNonQuerySql(strSql0);
            string strSql = "delete from T_CreditCardRecords where n_Time < #" + time + "#";
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 清除某一时间之前的刷卡记录
        /// </summary>
        public void ClearCardRecordsByTime(DateTime time)
        {
            // Unlike BakCardRecordsByTime, matching rows are deleted without any copy.
            string strSql = "delete from T_CreditCardRecords where n_Time < #" + time + "#";
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 根据用户ID及时间 查找刷卡记录
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="uid"></param>
        /// <param name="time"></param>
        public void GetMonthCountByUid(DataTable dt, string uid,string time)
        {
            string firsttimestr, lasttimestr;
            DateTime firsttime = Convert.ToDateTime(time);
            // The month start comes from formatting with a fixed day 01 and a zero time. The month
            // end reparses that start, adds one month and steps back one second. For a time in a
            // 30-day month this gives day 1 at 00:00:00 through day 30 at 23:59:59.
            // Convert.ToDateTime throws if time cannot be parsed.
            firsttimestr = firsttime.ToString("yyyy-MM-01 00:00:00");
            firsttime = Convert.ToDateTime(time);
            firsttime = Convert.ToDateTime(firsttime.ToString("yyyy-MM-01 00:00:00"));
            firsttime = firsttime.AddMonths(1);
            firsttime = firsttime.AddSeconds(-1);
            lasttimestr = firsttime.ToString();
            // BETWEEN includes both ends, so the whole month is covered, and rows come oldest
            // first.
            string strSql = "select * from T_CreditCardRecords  where n_UserID = " + SqlText.Number(uid) + " and (n_Time between #" + firsttimestr + "# and #" + lasttimestr + "#) order by n_Time asc";
            AutoFill(dt, strSql); 
        }
        /// <summary>
        /// 更新提示状态,并根据时间更新
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="time"></param>
        public void UpdateSpeakCreditCard(string uid, string time) 
        {
            // Only rows still at '0' for that exact time and user change, so a second call has no
            // further effect.
            string strSql = "update T_CreditCardRecords set s_Speak ='1' where s_Speak ='0' and n_Time =#" + SqlText.Date(time) + "# and n_UserID =" + SqlText.Number(uid);
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 上传刷卡记录
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllSpeakCreditCard(DataTable dt)
        {
            // This is the same join as GetAllSynCreditCard but filtered on s_Speak, so records
            // missing a user or a class are skipped here too.
            string strSql = "SELECT T_CreditCardRecords.n_Time, T_CreditCardRecords.n_UserID, T_User.username, T_User.classid, T_Class.n_ClassName, T_User.usertype FROM (T_CreditCardRecords INNER JOIN T_User ON T_CreditCardRecords.n_UserID = T_User.uid) INNER JOIN T_Class ON T_User.classid = T_Class.n_ID WHERE (((T_CreditCardRecords.s_Speak)='0'))";
            AutoFill(dt, strSql);
        }  
    }
}
