/*
 * Reads the School record together with its current term, and checks whether a major standard
 * number is already stored, over OLE DB. Both methods use the connection assigned through
 * Connection, open it themselves and close it in finally, so it must be set and left closed before
 * either call.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;

namespace School.DomainClasses
{
    public class SchoolHandler
    {
        private OleDbConnection cnn;

        public OleDbConnection Connection
        {
            get { return cnn; }
            set { cnn = value; }
        }

        public School GetSchool()
        {
            School school = null;
            try
            {
                OleDbCommand oc = new OleDbCommand("Select * from School", cnn);
                cnn.Open();
                OleDbDataReader r = oc.ExecuteReader();
                // Only the first row is read; with an empty table the method returns null.
                if (r.HasRows)
                {
                    r.Read();
                    school = new School();
                    school.SID = (int)r["sID"];
                    school.SArea = Convert.ToInt32(r["sArea"].ToString());
                    school.SCity = r["sCity"].ToString();
                    school.SGender = Convert.ToBoolean(r["sGender"] + "");
                    school.SGoverment =  Convert.ToBoolean(r["sGoverment"].ToString());
                    school.SManagerName = r["sManagerName"].ToString();
                    school.SName = r["sName"].ToString();
                    school.SProvince = r["sProvince"].ToString();
                    school.SRegion = Convert.ToInt32(r["sRegion"].ToString());
                    school.STiming = Convert.ToBoolean(r["sTiming"].ToString());
                    school.Password = r["Password"] + "";
                    school.Connection = cnn;
                    long TermID = Convert.ToInt64(r["termID"].ToString());
                    // The first reader is closed before the command is rerun on the still-open
                    // connection. A termID of 0 means there is no current term and leaves
                    // SCurrentTerm unset.
                    r.Close();
                    //Set current Term
                    if (TermID != 0)
                    {
                        oc.CommandText ="Select * from Term Where tID=" + TermID;
                        r = oc.ExecuteReader();
                        r.Read();
                        school.SCurrentTerm = new Term(Convert.ToInt64(r["tID"].ToString()), r["tName"] + "", school, r["tYear"] + ""); 
   
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure above, including a missing column or a failed conversion, reaches
                // the caller as this one exception with a fixed message.
                throw new Exception("نرم افزار قادر به برقراری ارتباط با پایگاه داده نیست\nلطفا با مدیر سیستم یا مسئول مربوطه تماس بگیرید");
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
            }
            return school;
        }

        public bool IsMajorCodeDuplicated(string code)
        {
            // The ? placeholder is positional in OLE DB, so the parameter name below is only a
            // label; a null code is sent as an empty string.
            string sql = "select * from Major where mStandardNo=?";
            OleDbDataReader dr;
            bool HasRows = false;
            try
            {
                cnn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, cnn);
                cmd.Parameters.AddWithValue("@mStandardNo", code ?? "");
                dr = cmd.ExecuteReader();
                // Only whether any row exists is kept; the rows themselves are not read.
                HasRows = dr.HasRows;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();
            }
            return HasRows;
            
        }
    }
}
