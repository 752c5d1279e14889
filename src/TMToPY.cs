/*
 * Turns rows from a set of stored procedures into text values for one employee. Each public reader
 * formats an EXECUTE statement from the EmployeeID, Column1 and Column2 entries of the dictionary
 * it is given, adding WorkScheduleType for the PANENTARIF and OVERTIME procedures. It runs that
 * statement through a fresh DbAccess and hands back one column of the first row. Several readers
 * run the same procedure and differ only in the column they pick, so a caller that wants several
 * values from one procedure runs it once per value. TotalTarifHINO, TotalTarifCPO and
 * TotalTarifBinaMarga each call three readers in turn and add their text as decimals, while the
 * other totals are read straight from a procedure column. The class has no fields, so calls share
 * nothing but the configuration and the database, and they need no particular order.
 */
using System;
using System.Text;
using SoldeVex.PriveBex.Data.Access;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Implementation.BELVITRA.Business.TMToPYVar1
{
    /// <summary>
    /// Each reader runs one stored procedure for one employee and the period keys in personalData,
    /// takes the first row, and returns one column as text. Every call reads the
    /// "SolreraDataAccess" section and builds its own DbAccess, so no connection or state is
    /// shared between calls. A reader returns "0" when the procedure yields no rows, the column
    /// text when it is non-empty, and "" when the column is empty or any step throws.
    /// </summary>
    public class TMToPY
    {
        /// <summary>
        /// Prepares one dictionary value for a quoted literal in the EXECUTE text. It calls
        /// ToString and doubles every single quote, so ab'c becomes ab''c and the quote stays
        /// inside the value instead of closing the literal. No other character is changed. A null
        /// value throws NullReferenceException from ToString; every caller makes this call inside
        /// its try, so that case makes the reader return "".
        /// </summary>
        private static string SqlValue(object value)
        {
            // ToString formats numbers and dates with the current thread culture, so a DateTime or
            // decimal in personalData reaches the procedure as that culture's text, and the same
            // value can arrive as different text under another culture.
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Runs CBIATMTOPYHINOTARIF for the employee and returns the TarifQtyTrip1 column of the
        /// first row. TarifHINO2 and TarifHINO3 run the same statement and read TarifQtyTrip2 and
        /// TarifQtyTrip3, and TotalTarifHINO calls all three. personalData must contain EmployeeID,
        /// Column1 and Column2; a missing key throws KeyNotFoundException inside the try, and the
        /// method returns "".
        /// </summary>
        public String TarifHINO1(Dictionary<string, object> personalData)
        {
            // str holds the answer on every path. It becomes "0" only when the procedure returns
            // no rows, and the column text only when that text is non-empty, so every other
            // outcome, thrown or not, leaves this starting "" in place.
            string str = string.Empty;
            // Handed to ExecuteToDictionary by ref, so the data layer may write into it; it starts
            // empty on every call.
            string messageHeader = string.Empty;
            // Created outside the try so the catch block can use it for RollBackTransaction; the
            // query itself goes through dataAccess, not through db.
            IDatabase db = DatabaseFactory.Create();

            // Every step from the configuration lookup to the column read runs inside this try.
            // When one throws, the catch calls RollBackTransaction and the method falls through to
            // return str unchanged.
            try
            {
                // GetSection returns null when the section is absent, and the cast lets null
                // through. Reading config.DatabaseType on the next line then throws
                // NullReferenceException into the catch, so a missing section makes every reader
                // return "".
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                // A new DbAccess is built from the section's database type, server, database, user
                // and password each time the method runs. The class keeps no instance, so two
                // readers called one after the other use two separate DbAccess objects.
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                // Both arrays are empty because the argument values are written into the query
                // text itself; ExecuteToDictionary therefore receives a plain statement with
                // nothing to bind.
                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                // Holds the one EXECUTE statement; it is appended to once and converted back to a
                // string for the call.
                StringBuilder query = new StringBuilder();

                // The empty list is replaced before it is read. The later assignment casts the
                // returned value to List, so ExecuteToDictionary must return a List of
                // dictionaries; any other enumerable type would throw InvalidCastException and the
                // method would return "".
                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYHINOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                // The arguments go in fixed order, each in single quotes: EmployeeID, Column1,
                // Column2. With EmployeeID E01, Column1 A and Column2 B the text is " EXECUTE
                // CBIATMTOPYHINOTARIF 'E01' ,'A' ,'B' ", so the procedure receives all three as
                // character data whatever their types in personalData.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                // Zero rows is the only case that yields "0". TotalTarifHINO converts that "0" to
                // 0, so an employee with no row adds nothing to the sum, unlike the NULL column
                // case handled below.
                if (results.Count() > 0)
                {
                    // Only the first row is used. If the procedure returns several rows the rest
                    // are ignored, so the procedure's own ordering decides which row counts.
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // A DBNull column prints as an empty string, so a row holding NULL here skips
                    // the assignment and the method returns "", not "0". The Total* sums cannot
                    // convert "" and return "" for the whole total.
                    if (result["TarifQtyTrip1"].ToString() != "")
                    {
                        // The column is converted to text a second time here. A decimal column
                        // prints with the current culture's separator, which is the same culture
                        // Convert.ToDecimal uses in TotalTarifHINO. A column name missing from the
                        // row throws KeyNotFoundException in the check above and ends in the
                        // catch.
                        str = result["TarifQtyTrip1"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Returns "", "0" or the column text; callers that need arithmetic convert it
            // themselves, as the three summing totals do.
            return str;
        }
        /// <summary>
        /// Same statement and arguments as TarifHINO1, but reads TarifQtyTrip2. It builds its own
        /// DbAccess and runs the procedure again instead of reusing TarifHINO1's row, so
        /// TotalTarifHINO executes CBIATMTOPYHINOTARIF three times and its three parts come from
        /// three separate executions.
        /// </summary>
        public String TarifHINO2(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYHINOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                // The statement text is identical to the one TarifHINO1 and TarifHINO3 build; only
                // the column read below differs.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // TarifQtyTrip2 is the second operand TotalTarifHINO converts; an empty value
                    // here is enough on its own to make that total return "".
                    if (result["TarifQtyTrip2"].ToString() != "")
                    {
                        str = result["TarifQtyTrip2"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Same three possible outcomes as TarifHINO1: "", "0" or the TarifQtyTrip2 text.
            return str;
        }
        /// <summary>
        /// Third reader over CBIATMTOPYHINOTARIF, returning TarifQtyTrip3 of the first row;
        /// TotalTarifHINO calls it last and converts its text as the final operand.
        /// </summary>
        public String TarifHINO3(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                // Each reader looks the section up again, since the class holds no cached copy, so
                // a failure here affects only the reader that hit it.
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYHINOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                // With no rows this reader returns "0", so TotalTarifHINO can still produce a sum
                // from the other two parts.
                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["TarifQtyTrip3"].ToString() != "")
                    {
                        str = result["TarifQtyTrip3"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Sums the three HINO readers. Each reader runs CBIATMTOPYHINOTARIF on its own, so one
        /// call here executes that procedure three times, in the order TarifHINO1, TarifHINO2,
        /// TarifHINO3. A failed reader returns "" instead of throwing from its query, so a database
        /// problem shows up here only as a string Convert.ToDecimal rejects.
        /// </summary>
        public String TotalTarifHINO(Dictionary<string, object> personalData)
        {
            // Both the normal path and the catch path return this value. It stays null, and the
            // method returns "", unless all three parts convert, so a failure never reads as a
            // true zero total.
            decimal? hino = null;
            // Like the readers, this method keeps db for the RollBackTransaction call in its
            // catch.
            IDatabase db = DatabaseFactory.Create();

            try
            {
                // The section is read and a DbAccess is built here too, before any reader runs. If
                // the section is missing, the NullReferenceException on the next line skips all
                // three readers and hino stays null.
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                //// Extract the data
                string tarifHINO1 = TarifHINO1(personalData);
                // Runs even when TarifHINO1 returned "", since a failed reader reports "" rather
                // than throwing from its query; the conversion further down is where an empty part
                // stops the sum.
                string tarifHINO2 = TarifHINO2(personalData);
                // Its result is not checked before conversion; an empty string or non-numeric text
                // is handled entirely by the catch.
                string tarifHINO3 = TarifHINO3(personalData);
                // Convert.ToDecimal parses with the current thread culture, so the text the
                // procedure returns must use that culture's decimal separator. The sum keeps the
                // largest scale: "1500.50" + "200" + "0" gives 1700.50, returned as "1700.50". If
                // any part is "" or not a number, the conversion throws before the assignment and
                // hino stays null. So "1500", "", "200" returns "", not "0" or "1700".
                hino = Convert.ToDecimal(tarifHINO1) + Convert.ToDecimal(tarifHINO2) + Convert.ToDecimal(tarifHINO3);
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // A decimal prints with the current culture, so under a culture with a comma separator
            // 1700.50 comes back as "1700,50"; a caller that parses the result must use the same
            // culture.
            return hino.ToString();
        }
        /// <summary>
        /// Runs CBIATMTOPYCPOTARIF with EmployeeID, Column1 and Column2 and returns the
        /// TarifCPORett column of its first row. TarifCPO2 and TarifCPO3 run the same statement and
        /// read TarifCPO2Rett and TarifCPO3Rett; TotalTarifCPO calls all three.
        /// </summary>
        public String TarifCPO1(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYCPOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                // Apart from the procedure name, this statement has the same three arguments in
                // the same order as the HINO readers.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // The first CPO column is named TarifCPORett, without a 1, unlike
                    // TarifCPO2Rett and TarifCPO3Rett. The key must match the procedure's column
                    // name exactly, or the lookup throws KeyNotFoundException and the method
                    // returns "".
                    if (result["TarifCPORett"].ToString() != "")
                    {
                        str = result["TarifCPORett"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Returns "" on any failure or NULL column, "0" on no rows, and otherwise the
            // TarifCPORett text.
            return str;
        }
        /// <summary>
        /// Second CPO reader: same statement as TarifCPO1, reading TarifCPO2Rett. It runs the
        /// procedure again on its own DbAccess.
        /// </summary>
        public String TarifCPO2(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYCPOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // A NULL TarifCPO2Rett prints as "" and leaves str empty, which TotalTarifCPO
                    // then cannot convert.
                    if (result["TarifCPO2Rett"].ToString() != "")
                    {
                        str = result["TarifCPO2Rett"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Third CPO reader, reading TarifCPO3Rett from another run of CBIATMTOPYCPOTARIF;
        /// TotalTarifCPO converts its text last.
        /// </summary>
        public String TarifCPO3(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYCPOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                // No rows here gives "0", which still lets TotalTarifCPO add the other two parts.
                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["TarifCPO3Rett"].ToString() != "")
                    {
                        str = result["TarifCPO3Rett"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Adds TarifCPO1, TarifCPO2 and TarifCPO3 as decimals, running CBIATMTOPYCPOTARIF once per
        /// reader, three times in all. Its handling of "", "0" and failures matches TotalTarifHINO.
        /// </summary>
        public String TotalTarifCPO(Dictionary<string, object> personalData)
        {
            // Nullable, so an empty result can be told apart from a real total of 0, which prints
            // as "0".
            decimal? CPOAmount = null;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                // A missing section makes the next line throw before any CPO reader runs, so no
                // procedure is executed and the method returns "".
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                //// Extract the data
                string tarifCPO1 = TarifCPO1(personalData);
                // Called whatever TarifCPO1 returned. Each reader opens its own DbAccess, so a
                // TotalTarifCPO call that gets this far builds four DbAccess objects, counting the
                // one above.
                string tarifCPO2 = TarifCPO2(personalData);
                // Decimal addition can also throw OverflowException when the parts are near
                // decimal.MaxValue; that case lands in the catch too and leaves CPOAmount null.
                string tarifCPO3 = TarifCPO3(personalData);
                // Every part must convert, or CPOAmount stays null and the method returns "". For
                // example, "300" + "450.25" + "0" returns "750.25", while "300" + "" + "0" returns
                // "".
                CPOAmount = Convert.ToDecimal(tarifCPO1) + Convert.ToDecimal(tarifCPO2) + Convert.ToDecimal(tarifCPO3);
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Returned on both paths, so a failure reads as "", as it does in the readers.
            return CPOAmount.ToString();
        }

        #region Bina Marga

        /// <summary>
        /// Unlike the HINO, CPO and Bina Marga totals, this total is not summed here. It runs
        /// CBIATMTOPYPINALTITARIF and returns its TotalTarifPinalti column as text, with the same
        /// "", "0" and column-text outcomes as the readers.
        /// </summary>
        public String TotalTarifPinalti(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPINALTITARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                       SqlValue(personalData["Column1"]),
                                                                                                       SqlValue(personalData["Column2"]));
                // Three arguments in the same order as the HINO and CPO statements: EmployeeID,
                // Column1, Column2.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // A NULL TotalTarifPinalti returns "", not "0", so callers that convert this
                    // value must handle the empty string themselves.
                    if (result["TotalTarifPinalti"].ToString() != "")
                    {
                        str = result["TotalTarifPinalti"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Runs CBIATMTOPYTRIPHINOTARIF, a different procedure from the CBIATMTOPYHINOTARIF used by
        /// TarifHINO1 to TarifHINO3, and returns its TotalTarifTripHino column. It does not call
        /// TotalTarifHINO, so the two methods can return different figures for the same input.
        /// </summary>
        public String TotalTotalTarifTripHino(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYTRIPHINOTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                // With EmployeeID E01, Column1 A and Column2 B this becomes " EXECUTE
                // CBIATMTOPYTRIPHINOTARIF 'E01' ,'A' ,'B' ".
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // The column key is TotalTarifTripHino, which differs from the method name by
                    // one Total; the key must match the procedure's column, not the method.
                    if (result["TotalTarifTripHino"].ToString() != "")
                    {
                        str = result["TotalTarifTripHino"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// First of three readers over CBIATMTOPYBINAMARGATARIF, returning the TarifPremiHelper
        /// column of the first row. TarifUangMakan and TarifPremiOperator run the same statement
        /// for their own columns, and TotalTarifBinaMarga adds the three.
        /// </summary>
        public string TarifPremiHelper(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYBINAMARGATARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                // The statement matches the other Bina Marga readers exactly; only the column read
                // below differs.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // The column key equals the method name, TarifPremiHelper; the procedure must
                    // return a column of that name or the lookup ends in the catch.
                    if (result["TarifPremiHelper"].ToString() != "")
                    {
                        str = result["TarifPremiHelper"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Second Bina Marga reader, returning TarifUangMakan from another run of
        /// CBIATMTOPYBINAMARGATARIF on its own DbAccess.
        /// </summary>
        public string TarifUangMakan(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYBINAMARGATARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                // No rows returns "0", which TotalTarifBinaMarga adds as 0; a NULL TarifUangMakan
                // returns "" and blanks that total.
                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["TarifUangMakan"].ToString() != "")
                    {
                        str = result["TarifUangMakan"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Third Bina Marga reader, returning TarifPremiOperator; TotalTarifBinaMarga converts its
        /// text as the last operand.
        /// </summary>
        public string TarifPremiOperator(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data 
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYBINAMARGATARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                  SqlValue(personalData["Column1"]),
                                                                                                  SqlValue(personalData["Column2"]));

                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // The text is the value as it prints. When the row holds a decimal such as
                    // 10000.00 it stays "10000.00" with its trailing zeros, and the total keeps
                    // that scale.
                    if (result["TarifPremiOperator"].ToString() != "")
                    {
                        str = result["TarifPremiOperator"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Adds TarifPremiHelper, TarifUangMakan and TarifPremiOperator as decimals, so
        /// CBIATMTOPYBINAMARGATARIF runs three times per call. Empty parts and failures behave as
        /// in TotalTarifHINO: the method returns "" unless all three conversions succeed.
        /// </summary>
        public String TotalTarifBinaMarga(Dictionary<string, object> personalData)
        {
            // Stays null, returned as "", unless all three parts convert, and it is returned on
            // both paths.
            decimal? totalTarifBmg = null;
            // Kept for the RollBackTransaction call in the catch.
            IDatabase db = DatabaseFactory.Create();

            try
            {
                // Read before the readers, so a missing section ends the method before any Bina
                // Marga query runs.
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                //// Extract the data
                string tarifPremiHelper = TarifPremiHelper(personalData);
                // Called after TarifPremiHelper whether or not that text converts; the sum is only
                // attempted once all three strings exist.
                string tarifUangMakan = TarifUangMakan(personalData);
                // PremiOperator holds TarifPremiOperator's text and is the third operand in the
                // sum.
                string PremiOperator = TarifPremiOperator(personalData);
                // For example, "25000" + "15000" + "10000.00" gives 50000.00, returned as
                // "50000.00". A single "" among them returns "".
                totalTarifBmg = Convert.ToDecimal(tarifPremiHelper) + Convert.ToDecimal(tarifUangMakan) + Convert.ToDecimal(PremiOperator);
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Returns "" when totalTarifBmg is null, otherwise the decimal in the current
            // culture's format.
            return totalTarifBmg.ToString();
        }

        #endregion

        #region Panen

        /// <summary>
        /// Runs CBIATMTOPYPANENTARIF with four quoted arguments and returns AmountUpahPokok from
        /// the first row. All five Panen readers run this same statement. Besides EmployeeID,
        /// Column1 and Column2, personalData must hold WorkScheduleType; without that key every
        /// Panen reader returns "".
        /// </summary>
        public string TarifUpahPokokPanen(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPANENTARIF '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                              SqlValue(personalData["Column1"]),
                                                                                                              SqlValue(personalData["Column2"]),
                                                                                                              SqlValue(personalData["WorkScheduleType"]));
                // With EmployeeID E01, Column1 A, Column2 B and WorkScheduleType S the statement
                // is " EXECUTE CBIATMTOPYPANENTARIF 'E01' ,'A' ,'B' ,'S' ", with WorkScheduleType
                // last.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // A NULL AmountUpahPokok returns "", while no row at all returns "0".
                    if (result["AmountUpahPokok"].ToString() != "")
                    {
                        str = result["AmountUpahPokok"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Second Panen reader: same four-argument statement, returning AmountPremiBasis.
        /// </summary>
        public string TarifPremiBasisPanen(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPANENTARIF '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                              SqlValue(personalData["Column1"]),
                                                                                                              SqlValue(personalData["Column2"]),
                                                                                                              SqlValue(personalData["WorkScheduleType"]));
                // Identical to the statement in TarifUpahPokokPanen, so the two readers see the
                // same first row only if the procedure returns the same first row on each run.
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["AmountPremiBasis"].ToString() != "")
                    {
                        str = result["AmountPremiBasis"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Third Panen reader, returning AmountOverBasis from the first row of another
        /// CBIATMTOPYPANENTARIF run.
        /// </summary>
        public string TarifOverBasisPanen(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPANENTARIF '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                              SqlValue(personalData["Column1"]),
                                                                                                              SqlValue(personalData["Column2"]),
                                                                                                              SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["AmountOverBasis"].ToString() != "")
                    {
                        str = result["AmountOverBasis"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Same outcomes as the other readers: "" on failure or NULL, "0" on no rows, otherwise
            // the AmountOverBasis text.
            return str;

        }
        /// <summary>
        /// Fourth Panen reader, returning AmountBRD from another run of the shared four-argument
        /// statement.
        /// </summary>
        public string TarifBRDPanen(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPANENTARIF '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                              SqlValue(personalData["Column1"]),
                                                                                                              SqlValue(personalData["Column2"]),
                                                                                                              SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // AmountBRD must be a column of the first row; a missing column ends in the
                    // catch and returns "".
                    if (result["AmountBRD"].ToString() != "")
                    {
                        str = result["AmountBRD"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Returns the procedure's own TotalAmountPanen column rather than adding the other four
        /// Panen readers, and nothing here checks that it equals their sum.
        /// </summary>
        public string TarifTotalPanen(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPANENTARIF '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                              SqlValue(personalData["Column1"]),
                                                                                                              SqlValue(personalData["Column2"]),
                                                                                                              SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // TotalAmountPanen comes back as text, so callers that add it to other totals
                    // must convert it and handle "" themselves; no summing method in this class
                    // uses it.
                    if (result["TotalAmountPanen"].ToString() != "")
                    {
                        str = result["TotalAmountPanen"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }

        #endregion

        #region Perawatan

        /// <summary>
        /// Runs CBIATMTOPYPERAWATANTARIF with three arguments and returns TarifPerawatan21 from the
        /// first row. All five Perawatan readers use this statement. Unlike the Panen and overtime
        /// readers they take no WorkScheduleType, so that key is not needed here.
        /// </summary>
        public string TarifPerawatan21(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPERAWATANTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                // With EmployeeID E01, Column1 A and Column2 B the text is " EXECUTE
                // CBIATMTOPYPERAWATANTARIF 'E01' ,'A' ,'B' ".
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["TarifPerawatan21"].ToString() != "")
                    {
                        str = result["TarifPerawatan21"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }
        /// <summary>
        /// Second Perawatan reader, returning the SelisihTarget column from a separate run of the
        /// same statement.
        /// </summary>
        public string SelisihTarget(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPERAWATANTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // Whatever sign or scale the column holds is passed through as its text; no
                    // conversion or range check happens here.
                    if (result["SelisihTarget"].ToString() != "")
                    {
                        str = result["SelisihTarget"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Third Perawatan reader, returning UpahCapaiTarget from its own run of
        /// CBIATMTOPYPERAWATANTARIF.
        /// </summary>
        public string UpahCapaiTarget(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPERAWATANTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["UpahCapaiTarget"].ToString() != "")
                    {
                        str = result["UpahCapaiTarget"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Fourth Perawatan reader, returning PremiCapaiTarget from its own run of the shared
        /// statement.
        /// </summary>
        public string PremiCapaiTarget(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPERAWATANTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["PremiCapaiTarget"].ToString() != "")
                    {
                        str = result["PremiCapaiTarget"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Returns the procedure's TotalPerawatan column as given. It does not add the other four
        /// Perawatan readers, and no sum in this class combines them.
        /// </summary>
        public string TotalPerawatan(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYPERAWATANTARIF '{0}' ,'{1}' ,'{2}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                        SqlValue(personalData["Column1"]),
                                                                                                        SqlValue(personalData["Column2"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // A NULL TotalPerawatan returns "", not "0".
                    if (result["TotalPerawatan"].ToString() != "")
                    {
                        str = result["TotalPerawatan"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;
        }

        #endregion

        #region Overtime

        /// <summary>
        /// Runs CBIATMTOPYOVERTIME with the same four arguments as the Panen readers,
        /// WorkScheduleType last, and returns the OVT150 column of the first row. The four overtime
        /// readers share this statement and differ only in the column: OVT150, OVT200, OVT300,
        /// OVT400.
        /// </summary>
        public string OVT150Number(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYOVERTIME '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                          SqlValue(personalData["Column1"]),
                                                                                                          SqlValue(personalData["Column2"]),
                                                                                                          SqlValue(personalData["WorkScheduleType"]));
                // With EmployeeID E01, Column1 A, Column2 B and WorkScheduleType S the statement
                // is " EXECUTE CBIATMTOPYOVERTIME 'E01' ,'A' ,'B' ,'S' ".
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    // The column value is passed through as text; an empty or NULL OVT150 returns
                    // "", while no row returns "0".
                    if (result["OVT150"].ToString() != "")
                    {
                        str = result["OVT150"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Second overtime reader, returning OVT200; it runs CBIATMTOPYOVERTIME again on its own
        /// DbAccess.
        /// </summary>
        public string OVT200Number(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYOVERTIME '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                          SqlValue(personalData["Column1"]),
                                                                                                          SqlValue(personalData["Column2"]),
                                                                                                          SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["OVT200"].ToString() != "")
                    {
                        str = result["OVT200"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Third overtime reader, returning OVT300 from another run of the shared statement.
        /// </summary>
        public string OVT300Number(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYOVERTIME '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                          SqlValue(personalData["Column1"]),
                                                                                                          SqlValue(personalData["Column2"]),
                                                                                                          SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["OVT300"].ToString() != "")
                    {
                        str = result["OVT300"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            return str;

        }
        /// <summary>
        /// Last overtime reader, returning OVT400. No method here adds the four overtime values, so
        /// a caller that needs them together calls each reader and runs the procedure four times.
        /// </summary>
        public string OVT400Number(Dictionary<string, object> personalData)
        {
            string str = string.Empty;
            string messageHeader = string.Empty;
            IDatabase db = DatabaseFactory.Create();

            try
            {
                DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
                DbAccess dataAccess = new DbAccess(config.DatabaseType, config.Server, config.Database, config.User, config.Password);

                DbParameter[] dbParameters = new DbParameter[] { };
                DbParameter[] outParameters = new DbParameter[] { };

                StringBuilder query = new StringBuilder();

                IEnumerable<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

                //// fetch the data
                string sQuery = string.Format(@" EXECUTE CBIATMTOPYOVERTIME '{0}' ,'{1}' ,'{2}' ,'{3}' ", SqlValue(personalData["EmployeeID"]),
                                                                                                          SqlValue(personalData["Column1"]),
                                                                                                          SqlValue(personalData["Column2"]),
                                                                                                          SqlValue(personalData["WorkScheduleType"]));
                query.Append(sQuery);

                //// execute the query
                results = (List<Dictionary<string, object>>)dataAccess.ExecuteToDictionary(dbParameters, ref outParameters, query.ToString(), ref messageHeader);

                if (results.Count() > 0)
                {
                    Dictionary<string, object> result = results.FirstOrDefault();

                    if (result["OVT400"].ToString() != "")
                    {
                        str = result["OVT400"].ToString();
                    }
                }
                else
                    str = "0";
            }
            catch (Exception exception)
            {
                ((DbInstance)(db as DatabaseBase).Database).RollBackTransaction();
            }

            // Same outcomes as every reader: "" on failure or NULL, "0" on no rows, otherwise the
            // OVT400 text.
            return str;
        }

        #endregion
    }
}
