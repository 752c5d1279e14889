/*
 * Checks TMToPY's readers against a live PostgreSQL database reached through the
 * "SolreraDataAccess" section. Each test first calls PutRows to replace its employee's rows in a
 * procedure table, then builds the host's dictionary with PersonalData, and then compares the
 * readers' string results. The tables are shared state, so each test uses an EmployeeID that no
 * other test writes to the same table. Because PutRows always deletes before inserting, a rerun
 * starts from only the rows the test writes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Npgsql;
using SoldeVex.PriveBex.Data.Access;
using Xunit;

namespace SoldeVex.PriveBex.Implementation.BELVITRA.Business.TMToPYVar1.Tests
{
    /// <summary>
    /// Calls TMToPY as the payroll host does, with the start's settings, on rows each test puts
    /// into the procedures' tables under an EmployeeID of its own.
    /// </summary>
    public class TMToPYTests
    {
        /// <summary>
        /// The same two strings are written into the rows' column1 and column2 and passed as
        /// Column1 and Column2, so rows and personalData always name the same period.
        /// </summary>
        private const string PeriodStart = "2026-11-01";
        private const string PeriodEnd = "2026-11-30";

        /// <summary>
        /// xUnit creates a new test class instance for each test, so each test gets its own TMToPY.
        /// </summary>
        private readonly TMToPY tmToPY = new TMToPY();

        /// <summary>
        /// Replaces employeeID's rows in table with rows for the period, each holding the values of
        /// columns in order.
        /// </summary>
        private static void PutRows(string table, string employeeID, string[] columns, params object[][] rows)
        {
            // If the section is absent, the cast yields null and the next line throws
            // NullReferenceException.
            DataConfigSection config = (DataConfigSection)ConfigurationManager.GetSection("SolreraDataAccess");
            NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder();
            connectionString.Host = config.Server;
            connectionString.Database = config.Database;
            connectionString.Username = config.User;
            connectionString.Password = config.Password;

            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString.ConnectionString))
            {
                connection.Open();
                // Removes every row of employeeID in the table, whatever its period, so leftovers
                // from earlier runs cannot change a reader's result. The table name is joined into
                // the text, while the EmployeeID goes in as a parameter.
                using (NpgsqlCommand delete = new NpgsqlCommand("DELETE FROM " + table + " WHERE employeeid = @employeeid", connection))
                {
                    delete.Parameters.AddWithValue("employeeid", employeeID);
                    delete.ExecuteNonQuery();
                }

                // The three key columns are written on every row; the caller's columns follow
                // them.
                string names = "employeeid, column1, column2";
                string values = "@employeeid, @column1, @column2";
                for (int i = 0; i < columns.Length; i++)
                {
                    // Quoting keeps mixed-case names such as TarifQtyTrip1 as written, because
                    // PostgreSQL folds unquoted names to lower case. For example, columns
                    // {"A","B"} give names ending in "A" and "B" and values ending in @p1.
                    names += ", \"" + columns[i] + "\"";
                    values += ", @p" + i;
                }
                string insert = "INSERT INTO " + table + " (" + names + ") VALUES (" + values + ")";
                // Runs one INSERT for each row. When no rows are passed, as in
                // NoRowGivesZeroForTheReaderAndItsTotal, only the delete runs and the employee has
                // no row at all.
                foreach (object[] row in rows)
                {
                    using (NpgsqlCommand command = new NpgsqlCommand(insert, connection))
                    {
                        command.Parameters.AddWithValue("employeeid", employeeID);
                        command.Parameters.AddWithValue("column1", PeriodStart);
                        command.Parameters.AddWithValue("column2", PeriodEnd);
                        for (int i = 0; i < row.Length; i++)
                        {
                            // Each value pairs with the column of the same position. DBNull.Value
                            // stores a SQL NULL.
                            command.Parameters.AddWithValue("p" + i, row[i]);
                        }
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// The personalData the host passes for employeeID and the period, with WorkScheduleType
        /// only when one is given.
        /// </summary>
        private static Dictionary<string, object> PersonalData(string employeeID, string workScheduleType)
        {
            Dictionary<string, object> personalData = new Dictionary<string, object>();
            personalData["EmployeeID"] = employeeID;
            personalData["Column1"] = PeriodStart;
            personalData["Column2"] = PeriodEnd;
            // A null argument leaves the key out, which is the case
            // MissingWorkScheduleTypeGivesEmptyWhileThreeKeyReadersStillRead covers.
            if (workScheduleType != null)
            {
                personalData["WorkScheduleType"] = workScheduleType;
            }
            return personalData;
        }

        /// <summary>
        /// The figures come back with two decimals, and the total is their sum: 1500.50 + 200 + 0 =
        /// 1700.50.
        /// </summary>
        [Fact]
        public void HinoReadsTripTariffsAndTheirTotal()
        {
            PutRows("cbiatmtopyhinotarif_data", "T-HINO", new string[] { "TarifQtyTrip1", "TarifQtyTrip2", "TarifQtyTrip3" },
                new object[] { 1500.50m, 200m, 0m });
            Dictionary<string, object> personalData = PersonalData("T-HINO", null);

            Assert.Equal("1500.50", tmToPY.TarifHINO1(personalData));
            Assert.Equal("200.00", tmToPY.TarifHINO2(personalData));
            Assert.Equal("0.00", tmToPY.TarifHINO3(personalData));
            Assert.Equal("1700.50", tmToPY.TotalTarifHINO(personalData));

            // This replaces the row rather than adding a second one. With the third figure NULL,
            // the total comes back empty rather than 1700.50.
            PutRows("cbiatmtopyhinotarif_data", "T-HINO", new string[] { "TarifQtyTrip1", "TarifQtyTrip2", "TarifQtyTrip3" },
                new object[] { 1500.50m, 200m, DBNull.Value });
            Assert.Equal("", tmToPY.TotalTarifHINO(personalData));
        }

        /// <summary>
        /// The sum is 300 + 450.25 + 12 = 762.25. The second PutRows then shows that a NULL middle
        /// figure empties the total.
        /// </summary>
        [Fact]
        public void CpoReadsTariffsAndTheirTotal()
        {
            PutRows("cbiatmtopycpotarif_data", "T-CPO", new string[] { "TarifCPORett", "TarifCPO2Rett", "TarifCPO3Rett" },
                new object[] { 300m, 450.25m, 12m });
            Dictionary<string, object> personalData = PersonalData("T-CPO", null);

            Assert.Equal("300.00", tmToPY.TarifCPO1(personalData));
            Assert.Equal("450.25", tmToPY.TarifCPO2(personalData));
            Assert.Equal("12.00", tmToPY.TarifCPO3(personalData));
            Assert.Equal("762.25", tmToPY.TotalTarifCPO(personalData));

            PutRows("cbiatmtopycpotarif_data", "T-CPO", new string[] { "TarifCPORett", "TarifCPO2Rett", "TarifCPO3Rett" },
                new object[] { 300m, DBNull.Value, 12m });
            Assert.Equal("", tmToPY.TotalTarifCPO(personalData));
        }

        [Fact]
        public void PinaltiReadsItsTotal()
        {
            // A whole-number tariff still comes back with two decimals: 75000 gives "75000.00".
            PutRows("cbiatmtopypinaltitarif_data", "T-PINALTI", new string[] { "TotalTarifPinalti" }, new object[] { 75000m });

            Assert.Equal("75000.00", tmToPY.TotalTarifPinalti(PersonalData("T-PINALTI", null)));
        }

        [Fact]
        public void TripHinoReadsItsTotal()
        {
            PutRows("cbiatmtopytriphinotarif_data", "T-TRIPHINO", new string[] { "TotalTarifTripHino" }, new object[] { 8250.75m });

            Assert.Equal("8250.75", tmToPY.TotalTotalTarifTripHino(PersonalData("T-TRIPHINO", null)));
        }

        [Fact]
        public void BinaMargaReadsPremiumsMealAllowanceAndTheirTotal()
        {
            // The total is 25000 + 15000 + 10000 = 50000.00.
            PutRows("cbiatmtopybinamargatarif_data", "T-BMG", new string[] { "TarifPremiHelper", "TarifUangMakan", "TarifPremiOperator" },
                new object[] { 25000m, 15000m, 10000m });
            Dictionary<string, object> personalData = PersonalData("T-BMG", null);

            Assert.Equal("25000.00", tmToPY.TarifPremiHelper(personalData));
            Assert.Equal("15000.00", tmToPY.TarifUangMakan(personalData));
            Assert.Equal("10000.00", tmToPY.TarifPremiOperator(personalData));
            Assert.Equal("50000.00", tmToPY.TotalTarifBinaMarga(personalData));
        }

        /// <summary>
        /// There are two rows for the period that differ only in workscheduletype. Passing "SH"
        /// must return the second row's figures, never the first row's 1 to 10.
        /// </summary>
        [Fact]
        public void PanenReadsTheRowOfItsWorkScheduleType()
        {
            PutRows("cbiatmtopypanentarif_data", "T-PANEN",
                new string[] { "workscheduletype", "AmountUpahPokok", "AmountPremiBasis", "AmountOverBasis", "AmountBRD", "TotalAmountPanen" },
                new object[] { "NS", 1m, 2m, 3m, 4m, 10m },
                new object[] { "SH", 100m, 20m, 30m, 40m, 190m });
            Dictionary<string, object> personalData = PersonalData("T-PANEN", "SH");

            Assert.Equal("100.00", tmToPY.TarifUpahPokokPanen(personalData));
            Assert.Equal("20.00", tmToPY.TarifPremiBasisPanen(personalData));
            Assert.Equal("30.00", tmToPY.TarifOverBasisPanen(personalData));
            Assert.Equal("40.00", tmToPY.TarifBRDPanen(personalData));
            Assert.Equal("190.00", tmToPY.TarifTotalPanen(personalData));
        }

        [Fact]
        public void PerawatanReadsItsFigures()
        {
            // Each figure is read from its own column. This table's rows carry no
            // workscheduletype, and none is passed.
            PutRows("cbiatmtopyperawatantarif_data", "T-RAWAT",
                new string[] { "TarifPerawatan21", "SelisihTarget", "UpahCapaiTarget", "PremiCapaiTarget", "TotalPerawatan" },
                new object[] { 21m, 5m, 120m, 30m, 150m });
            Dictionary<string, object> personalData = PersonalData("T-RAWAT", null);

            Assert.Equal("21.00", tmToPY.TarifPerawatan21(personalData));
            Assert.Equal("5.00", tmToPY.SelisihTarget(personalData));
            Assert.Equal("120.00", tmToPY.UpahCapaiTarget(personalData));
            Assert.Equal("30.00", tmToPY.PremiCapaiTarget(personalData));
            Assert.Equal("150.00", tmToPY.TotalPerawatan(personalData));
        }

        /// <summary>
        /// Here "NS" selects the first row, so 1.5 comes back as "1.50" and the "SH" row's 6.5 is
        /// ignored.
        /// </summary>
        [Fact]
        public void OvertimeReadsTheRowOfItsWorkScheduleType()
        {
            PutRows("cbiatmtopyovertime_data", "T-OVT", new string[] { "workscheduletype", "OVT150", "OVT200", "OVT300", "OVT400" },
                new object[] { "NS", 1.5m, 2m, 3m, 4m },
                new object[] { "SH", 6.5m, 7m, 8m, 9m });
            Dictionary<string, object> personalData = PersonalData("T-OVT", "NS");

            Assert.Equal("1.50", tmToPY.OVT150Number(personalData));
            Assert.Equal("2.00", tmToPY.OVT200Number(personalData));
            Assert.Equal("3.00", tmToPY.OVT300Number(personalData));
            Assert.Equal("4.00", tmToPY.OVT400Number(personalData));
        }

        /// <summary>
        /// Having no row gives "0" without decimals, unlike the "0.00" that a stored zero gives in
        /// HinoReadsTripTariffsAndTheirTotal.
        /// </summary>
        [Fact]
        public void NoRowGivesZeroForTheReaderAndItsTotal()
        {
            PutRows("cbiatmtopycpotarif_data", "T-NOROW", new string[] { "TarifCPORett" });
            Dictionary<string, object> personalData = PersonalData("T-NOROW", null);

            Assert.Equal("0", tmToPY.TarifCPO1(personalData));
            Assert.Equal("0", tmToPY.TotalTarifCPO(personalData));
        }

        /// <summary>
        /// A NULL in one figure empties that reader and the total, while the other figures of the
        /// same row still read normally.
        /// </summary>
        [Fact]
        public void NullFigureGivesEmptyForTheReaderAndItsTotal()
        {
            PutRows("cbiatmtopybinamargatarif_data", "T-NULL", new string[] { "TarifPremiHelper", "TarifUangMakan", "TarifPremiOperator" },
                new object[] { 25000m, DBNull.Value, 10000m });
            Dictionary<string, object> personalData = PersonalData("T-NULL", null);

            Assert.Equal("25000.00", tmToPY.TarifPremiHelper(personalData));
            Assert.Equal("", tmToPY.TarifUangMakan(personalData));
            Assert.Equal("", tmToPY.TotalTarifBinaMarga(personalData));
        }

        /// <summary>
        /// Without WorkScheduleType the overtime reader returns empty even though an "NS" row
        /// exists. The perawatan reader does not select by schedule type, so it still returns
        /// 21.00.
        /// </summary>
        [Fact]
        public void MissingWorkScheduleTypeGivesEmptyWhileThreeKeyReadersStillRead()
        {
            PutRows("cbiatmtopyovertime_data", "T-NOWST", new string[] { "workscheduletype", "OVT150" }, new object[] { "NS", 1.5m });
            PutRows("cbiatmtopyperawatantarif_data", "T-NOWST", new string[] { "TarifPerawatan21" }, new object[] { 21m });
            Dictionary<string, object> personalData = PersonalData("T-NOWST", null);

            Assert.Equal("", tmToPY.OVT150Number(personalData));
            Assert.Equal("21.00", tmToPY.TarifPerawatan21(personalData));
        }

        /// <summary>
        /// The apostrophe in the EmployeeID must reach its own row through the reader's procedure
        /// call and come back as 1250.00.
        /// </summary>
        [Fact]
        public void QuoteInEmployeeIDReachesItsOwnRow()
        {
            PutRows("cbiatmtopypinaltitarif_data", "O'Brien", new string[] { "TotalTarifPinalti" }, new object[] { 1250m });

            Assert.Equal("1250.00", tmToPY.TotalTarifPinalti(PersonalData("O'Brien", null)));
        }
    }
}
