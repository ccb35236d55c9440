/*
 * Runs SQL text against the cover-page settings database beside the executable through OLE DB.
 * Every Cmd overload opens its own connection from DBConnectionString and executes the given
 * command. It hands the result back through a ref parameter shaped for the caller: a number, text,
 * a date, a list of strings, a flattened grid or a DataSet. Most overloads swallow errors and
 * leave or reset the ref value, so an unchanged or zero result can mean either an empty answer or
 * a failure.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace GoScan
{
	public class CDBFns
	{
        /// <summary>
        /// Public, so callers may point it at another database; every Cmd call reads the current
        /// value when it creates its connection.
        /// </summary>
        public string DBConnectionString;
        // Constructor - creates all necessary Strings to connect
        public CDBFns()
        {
             // Uses the Jet 4.0 OLE DB provider for the CoverSheetSettings.mdb file in the startup
             // folder.
             DBConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source="
                                            + Application.StartupPath.ToString()+"\\CoverSheetSettings.mdb;";
        }
        //*******CMD FOR INTEGER RETURN

        public void Cmd(string sCmd, ref long lRetVal)
        {
            // Returns the first column of the first row as a long. With no rows, ExecuteScalar
            // gives null, which Convert.ToInt64 turns into 0; a DBNull value or non-numeric text
            // throws, is caught, and also gives 0.
            OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString);

            try
            {
                OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                oleDbConnection.Open();
                lRetVal = System.Convert.ToInt64(cmdDB.ExecuteScalar());
                oleDbConnection.Close();
            }
            catch 
            {
                lRetVal = 0;
            }
            finally { oleDbConnection.Close(); }
        }

        //*******CMD FOR STRING RETURN

        public void Cmd(string sCmd, ref string retString)
        {
            // Returns the first column of the first row as text. No rows or a DBNull value give an
            // empty string, while a failure leaves retString as the caller passed it.
            using (OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString))
            {
                try
                {
                    OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                    cmdDB.Connection.Open();
                    retString = System.Convert.ToString(cmdDB.ExecuteScalar());
                    oleDbConnection.Close();
                }
                catch { }
            }
        }


        //Cmd for DateTime returns
        public void Cmd(string sCmd, ref DateTime dt)
        {
            // Returns the first column of the first row as a date. No rows give DateTime.MinValue,
            // while a DBNull value or any failure leaves dt unchanged.
            using (OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString))
            {
                try
                {
                    OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                    cmdDB.Connection.Open();
                    dt = System.Convert.ToDateTime(cmdDB.ExecuteScalar());
                    oleDbConnection.Close();
                }
                catch { }
            }
        }

        //    ********CMD FOR NOTHING RETURNED
        public void Cmd(string sCmd)
        {
            // For statements without a result set; unlike the other overloads, it reports a
            // failure to the user in a message box prefixed with "Cmd(): ".
            using (OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString))
            {
                try
                {
                    OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                    cmdDB.Connection.Open();
                    cmdDB.ExecuteNonQuery();
                    oleDbConnection.Close();
                }
                catch (Exception err)
                { System.Windows.Forms.MessageBox.Show("Cmd(): " + err.Message); }
            }
        }

        //    ********CMD FOR ARRAYLIST RETURN

        public void Cmd(string sCmd, ref ArrayList al)
        {
            // Appends the first column of every row to the caller's list without clearing it.
            // GetString throws on a null or non-text column, and rows added before that point stay
            // in the list.
            OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString);

            try
            {
                OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader dr = cmdDB.ExecuteReader();
                while (dr.Read())
                {
                    al.Add(dr.GetString(0));
                }
                dr.Close();
                oleDbConnection.Close();
            }
            catch{}
            finally { oleDbConnection.Close(); }
        }

        /// <summary>
        /// Flattens the whole result into the list row by row. With 2 rows of 3 columns it appends
        /// 6 strings and sets iRows to 2 and iCols to 3, so row r, column c sits at r * iCols + c
        /// if the list started empty. ToString turns DBNull values into empty strings.
        /// </summary>
        public void Cmd(string sCmd, ref ArrayList al, ref int iRows, ref int iCols)
        {
            OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString);

            try
            {
                OleDbCommand cmdDB = new OleDbCommand(sCmd, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader dr = cmdDB.ExecuteReader();
                iRows = 0;
                iCols = dr.FieldCount;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        iRows++;
                        for (int i = 0; i < iCols; i++)
                        {
                            al.Add(dr[i].ToString());
                        }
                    }
                    dr.Close();
                }                
                oleDbConnection.Close();
            }
            catch { }
            finally { oleDbConnection.Close(); }
        }

        //    ********CMD FOR DATASET AND ADAPTER RETURNS

        public void Cmd(string sCmd, ref DataSet ds)
        {
            // Fills a new DataSet from the query; the adapter opens and closes the connection
            // itself, and errors are not caught here but reach the caller.
            OleDbConnection oleDbConnection = new OleDbConnection(DBConnectionString);
            if (oleDbConnection != null)
            {
                OleDbDataAdapter oleDbDat = new OleDbDataAdapter(sCmd, oleDbConnection);
                ds = new DataSet();
                oleDbDat.Fill(ds);
                oleDbConnection.Close();
            }
        }

        /// <summary>
        /// Also hands back the connection and the adapter, which the caller then owns and can use
        /// again with the same DataSet after Fill.
        /// </summary>
        public void Cmd(string sCmd, ref OleDbConnection co, ref OleDbDataAdapter da, ref DataSet ds)
        {
            co = new OleDbConnection(DBConnectionString);
            if (co != null)
            {
                da = new OleDbDataAdapter(sCmd, co);
                ds = new DataSet();
                da.Fill(ds);
            }
        }
	}
}
