// Stand-in for the school's cloud service (kaoqin002): the web service behind OBTANIXService.asmx.
// Every call answers from the data file (Store); the licence check always refuses.
using System;
using System.Data;
using System.Globalization;
using System.Web.Services;

namespace SafeBodyguard.com.briviren.kaoqin002
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class OBTANIXService : WebService
    {
        // The licence check (school account, communication password, expiry): "3", expired.
        [WebMethod]
        public string CheckLogin(string comid, string synnum, string loginId, string password)
        {
            return "3";
        }

        [WebMethod]
        public string GetTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        [WebMethod]
        public DataSet GetBabyByComidTime(string comid, string lasttime, string synnum)
        {
            return Rows("T_Baby", "comid", comid, lasttime);
        }

        [WebMethod]
        public DataSet GetTeacherByComidTime(string comid, string lasttime, string synnum)
        {
            return Rows("T_Teacher", "comid", comid, lasttime);
        }

        [WebMethod]
        public DataSet GetClassByComidTime(string comid, string lasttime, string synnum)
        {
            return Rows("T_Class", "comid", comid, lasttime);
        }

        [WebMethod]
        public DataSet GetCompanyByComid(string comid, string synnum)
        {
            return Rows("T_Company", "ComID", comid, null);
        }

        [WebMethod]
        public DataSet GetAllFamilyMembersByComidTime(string comid, string lasttime, string synnum)
        {
            return Rows("FamilyMembers", "ComId", comid, lasttime);
        }

        [WebMethod]
        public DataSet GetUserCardCountByComid(string comid, string synnum)
        {
            return Rows("UserCardCount", "comid", comid, null);
        }

        [WebMethod]
        public string GetPassWord()
        {
            DataTable t = Store.Data.Tables["T_Setting"];
            return t.Rows.Count == 0 ? "" : t.Rows[0]["password"].ToString();
        }

        // True when the stored release is later than the date the program last checked (num);
        // a program that has never checked gives no date.
        [WebMethod]
        public bool CheckPassWord(string num)
        {
            DataTable t = Store.Data.Tables["T_Setting"];
            DateTime since;
            if (!DateTime.TryParse(num, CultureInfo.InvariantCulture, DateTimeStyles.None, out since))
            {
                since = DateTime.MinValue;
            }
            return t.Rows.Count > 0 && Convert.ToDateTime(t.Rows[0]["releasedate"]) > since;
        }

        // The program's not yet uploaded swipes (table kaoqin), kept with the school that sent them.
        [WebMethod]
        public void SaveCreditCardRecords(DataSet data, string comid, string synnum)
        {
            DataTable kq = Store.Data.Tables["kaoqin"];
            foreach (DataRow row in data.Tables["kaoqin"].Rows)
            {
                DataRow r = kq.NewRow();
                foreach (DataColumn c in data.Tables["kaoqin"].Columns)
                {
                    if (kq.Columns.Contains(c.ColumnName))
                    {
                        r[c.ColumnName] = row[c];
                    }
                }
                r["comid"] = comid;
                r["synnum"] = synnum;
                kq.Rows.Add(r);
            }
            Store.Save();
        }

        [WebMethod]
        public void SaveReg(string name, string mobile, string address)
        {
            Store.Data.Tables["T_Reg"].Rows.Add(name, mobile, address, DateTime.Now);
            Store.Save();
        }

        // The school's rows of one table, only those changed after the given date when one is given.
        static DataSet Rows(string table, string comidColumn, string comid, string lasttime)
        {
            DataTable all = Store.Data.Tables[table];
            DataTable t = all.Clone();
            DateTime since = lasttime == null ? DateTime.MinValue : DateTime.Parse(lasttime, CultureInfo.InvariantCulture);
            foreach (DataRow row in all.Rows)
            {
                if (row[comidColumn].ToString() == comid && (lasttime == null || Convert.ToDateTime(row["lasttime"]) > since))
                {
                    t.ImportRow(row);
                }
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }
    }
}
