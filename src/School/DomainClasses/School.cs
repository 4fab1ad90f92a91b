/*
 * Holds one school record in memory and copies it to and from the School table through a shared
 * OLE DB connection. It also reads that school's terms and the full list of majors. Every database
 * method opens the connection, runs its command and closes it, and closes it again in finally if
 * an error left it open. Any failure is rethrown as an Exception with a fixed message and the
 * original as the inner exception. Save fills SID after inserting, and Update, Delete,
 * GetAllTerms, ApplyCurrentTerm and SetPassword select rows by that SID.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace School.DomainClasses
{
	public class School
	{
		/// <summary>
		/// Must be set before any database call and be closed when one starts, since each method
		/// opens and closes it itself. GetAllMajors also hands it to every Major it builds.
		/// </summary>
		private OleDbConnection cnn;
		/// <summary>
		/// Zero until Save reads back the new row's key. Every query that selects this school's
		/// rows matches on this value.
		/// </summary>
		private Int64 sID;
		private string sName;
		private bool sGender;
		private int sRegion;
		private int sArea;
		private string sCity;
		private string sProvince;
		private bool sGoverment;
		private bool sTiming;
		private string sManagerName;
		public string Password;
		/// <summary>
		/// Null until assigned. ApplyCurrentTerm reads its TID.
		/// </summary>
		private Term sCurrentTerm;
		
		
		/// <summary>
		/// Strings start empty, numbers at zero and flags true. The connection and the current term
		/// stay null.
		/// </summary>
		public School()
		{
			sID=0;
			sName="";
			sGender=true;
			sRegion=0;
			sArea=0;
			sCity="";
			sProvince="";
			sGoverment=true;
			sTiming=true;
			sManagerName="";
		}

		public OleDbConnection Connection
		{
			get{return cnn;}
			set{ cnn=value; }
		}

		public Int64 SID
		{
			get {return sID;}
			set {sID=value;}
		}
		public string SName
		{
			get {return sName;}
			set {sName=value;}
		}
		public bool SGender
		{
			get {return sGender;}
			set {sGender=value;}
		}
		public int SRegion
		{
			get {return sRegion;}
			set {sRegion=value;}
		}
		public int SArea
		{
			get {return sArea;}
			set{sArea=value;}
		}
		public string SCity
		{
			get {return sCity;}
			set {sCity=value;}
		}
		public string SProvince
		{
			get {return sProvince;}
			set {sProvince=value;}
		}
		public bool SGoverment
		{
			get {return sGoverment;}
			set {sGoverment=value;}
		}

		public bool STiming
		{
			get {return sTiming;}
			set {sTiming=value;}
		}

		public string SManagerName
		{
			get {return sManagerName;}
			set {sManagerName=value;}
		}
		public Term SCurrentTerm
		{
			get {return sCurrentTerm;}
			set{sCurrentTerm=value;}
		}

		public void Save()
		{
			try
			{
				// OLE DB binds ? placeholders by position, so the parameters below must follow the
				// column order of this list. Their names play no part in matching.
				OleDbCommand cmd = new OleDbCommand("Insert into School (sName,sGender,sRegion,sArea,sCity,sProvince,sGoverment,sTiming,sManagerName) Values (?,?,?,?,?,?,?,?,?)",this.cnn);
				// A null string is written as empty text rather than as a database null.
				cmd.Parameters.AddWithValue("@sName", sName ?? "");
				cmd.Parameters.AddWithValue("@sGender", sGender);
				cmd.Parameters.AddWithValue("@sRegion", sRegion);
				cmd.Parameters.AddWithValue("@sArea", sArea);
				cmd.Parameters.AddWithValue("@sCity", sCity ?? "");
				cmd.Parameters.AddWithValue("@sProvince", sProvince ?? "");
				cmd.Parameters.AddWithValue("@sGoverment", sGoverment);
				cmd.Parameters.AddWithValue("@sTiming", sTiming);
				cmd.Parameters.AddWithValue("@sManagerName", sManagerName ?? "");
				cnn.Open();
				cmd.ExecuteNonQuery();
				// The same command object is reused for the key lookup, which has no placeholders,
				// so the insert's parameters are removed first.
				cmd.Parameters.Clear();
				cmd.CommandText="select max(sID) from School";
				// The highest sID in the table is taken as the key of the row just inserted.
				sID=(int)cmd.ExecuteScalar();
				cnn.Close();
			}
			catch(Exception ex) {throw new Exception("امکان ثبت اطلاعات هنرستان وجود ندارد",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
		}

		public void Update()
		{
			try
			{
				// Only the nine values are parameters. The row is picked by the current sID, so
				// this needs Save, or SID set, beforehand.
				OleDbCommand cmd = new OleDbCommand("Update School Set sName=?,sGender=?,sRegion=?,sArea=?,sCity=?,sProvince=?,sGoverment=?,sTiming=?,sManagerName=? Where sID=" + 
					sID.ToString() ,this.cnn);
				cmd.Parameters.AddWithValue("@sName", sName ?? "");
				cmd.Parameters.AddWithValue("@sGender", sGender);
				cmd.Parameters.AddWithValue("@sRegion", sRegion);
				cmd.Parameters.AddWithValue("@sArea", sArea);
				cmd.Parameters.AddWithValue("@sCity", sCity ?? "");
				cmd.Parameters.AddWithValue("@sProvince", sProvince ?? "");
				cmd.Parameters.AddWithValue("@sGoverment", sGoverment);
				cmd.Parameters.AddWithValue("@sTiming", sTiming);
				cmd.Parameters.AddWithValue("@sManagerName", sManagerName ?? "");
				cnn.Open();
				cmd.ExecuteNonQuery();
				cnn.Close();
			}
			catch(Exception ex) {throw new Exception("امکان ويرايش اطلاعات هنرستان وجود ندارد",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
		}

		public void Delete()
		{
			try
			{
				// Removes the row whose key is the current sID. The object's own fields are left
				// as they were.
				OleDbCommand cmd = new OleDbCommand("Delete from School where sID=" + sID.ToString(),cnn);
				cnn.Open();
				cmd.ExecuteNonQuery();
				cnn.Close();
			}
			catch(Exception ex) {throw new Exception("امکان حذف اطلاعات وجود ندارد",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
		}

		public List<Term> GetAllTerms()
		{
			List<Term> termList = new List<Term>();
			Term term;
			try
			{
				// Only terms whose sID column matches this school are read.
				OleDbCommand cmd=new OleDbCommand("Select * from Term where sID=" + sID.ToString(),cnn);
				cnn.Open();
				OleDbDataReader reader=cmd.ExecuteReader();
				// With no matching rows the method returns an empty list, not null.
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						// Each Term is built with this object as its school.
						term=new Term(Convert.ToInt64(reader["tID"]),reader["tName"].ToString(),this,reader["tYear"].ToString());
						termList.Add(term);
					}
				}
				cnn.Close();
			}	
			catch(Exception ex){throw new Exception("نرم افزار قادر به دریافت اطلاعات از پایگاه داده نیست",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
			return termList;
		}

		public List<Major> GetAllMajors()
		{
			
			

			List<Major> mList=new List<Major>();
			
			try
			{
				// Majors are not filtered by school: every row of the Major table is returned.
				OleDbCommand cmd=new OleDbCommand("Select * from Major",cnn);
				cnn.Open();
				OleDbDataReader reader=cmd.ExecuteReader();
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						// The duration columns go through ToString and Convert.ToInt32, so an
						// empty or null duration throws and is reported with the read-error
						// message. mDaraje and mDescription are joined with an empty string, which
						// turns a database null into empty text.
						Major major=new Major(cnn,Convert.ToInt64(reader["mID"].ToString()),
							reader["mName"].ToString(),reader["mStandardNo"].ToString(),
							reader["mMinEducation"].ToString(),Convert.ToInt32(reader["mTheoricalDuration"].ToString()),
							Convert.ToInt32(reader["mOperableDuration"].ToString()),Convert.ToInt32(reader["mObserveDuration"].ToString()),
							Convert.ToInt32(reader["mProjectDuration"].ToString()),reader["mStartValidationDate"].ToString(),
							reader["mEndValidationDate"].ToString(), reader["mPreCourse"].ToString(),reader["mDaraje"]+"",
							reader["mDescription"]+"");
						mList.Add(major);
					}
				}
				cnn.Close();
			}	
			catch(Exception ex){throw new Exception("نرم افزار قادر به دریافت اطلاعات از پایگاه داده نیست",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
			return mList;
		}

		public void ApplyCurrentTerm()
		{
			try
			{
				// Needs SCurrentTerm set; if it is null, reading TID throws and the error is
				// rethrown with this method's message. Only the termID column of this school's row
				// changes.
				OleDbCommand cmd = new OleDbCommand("Update School Set termID=" + sCurrentTerm.TID + " Where sID=" + sID.ToString() ,this.cnn);
				cnn.Open();
				cmd.ExecuteNonQuery();
				cnn.Close();
			}
			catch(Exception ex) {throw new Exception("امکان انتساب ترم جاری وجود ندارد",ex);}
			finally{if (cnn.State==System.Data.ConnectionState.Open) cnn.Close();}
		}

        /// <summary>
        /// Lets combo boxes and lists that hold School objects show the school's name.
        /// </summary>
        public override string ToString()
        {
            return this.sName;
        }

        /// <summary>
        /// The stored form of a password: "salt:hash", a PBKDF2 (SHA-256) hash and its salt in
        /// Base64, so the database never holds the password itself.
        /// </summary>
        public static string HashPassword(string pass, byte[] salt)
        {
            // Uses 10,000 iterations and a 32-byte key. With the 16-byte salt from SetPassword,
            // the salt part is 24 Base64 characters and the hash part 44, so the whole string is
            // 69 characters.
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(new Rfc2898DeriveBytes(pass ?? "", salt, 10000, HashAlgorithmName.SHA256).GetBytes(32));
        }

        /// <summary>
        /// True when pass is the password kept in stored. A value of another shape was stored as
        /// plain text before passwords were hashed (empty until one is set) and is compared as it is.
        /// </summary>
        public static bool CheckPassword(string pass, string stored)
        {
            stored = stored ?? "";
            // A hashed value is exactly 24 + 1 + 44 = 69 characters, with the separator at index
            // 24. Any other shape goes to the plain comparison.
            if (stored.Length != 69 || stored[24] != ':') return pass == stored;
            // The first 24 characters are the salt. Hashing pass with that salt again must
            // reproduce the whole stored string.
            return HashPassword(pass, Convert.FromBase64String(stored.Substring(0, 24))) == stored;
        }

        /// <summary>
        /// Stores the password's hash with a new random salt.
        /// </summary>
        public void SetPassword(string pass)
        {
            try
            {
                // 16 bytes gives a 24-character Base64 salt, which is the length CheckPassword
                // relies on.
                byte[] salt = new byte[16];
                new RNGCryptoServiceProvider().GetBytes(salt);
                string stored = HashPassword(pass, salt);
                OleDbCommand cmd = new OleDbCommand(
                    "Update [School] Set [Password] = ? where sID=" + this.sID, this.cnn);
                cmd.Parameters.AddWithValue("@Password", stored);
                cnn.Open();
                cmd.ExecuteNonQuery();
                cnn.Close();
            }
            catch (Exception ex) { throw new Exception("امکان تغییر رمز عبور وجود ندارد", ex); }
            finally { if (cnn.State==System.Data.ConnectionState.Open) cnn.Close(); }
        }
	}
}
