/*
 * Builds one employee's personalData from the command line, then runs TMToPY's readers one after
 * another on that same dictionary and prints each result. The first three arguments are required,
 * and WorkScheduleType is added only when a fourth is given. No reader's result feeds another, so
 * each total is read separately after its parts.
 */
using System;
using System.Collections.Generic;

namespace SoldeVex.PriveBex.Implementation.BELVITRA.Business.TMToPYVar1.Example
{
    /// <summary>
    /// Does the payroll host's part: builds one employee's personalData from the arguments
    /// EmployeeID Column1 Column2 [WorkScheduleType], calls every reader of TMToPY in the order
    /// they are declared and prints "Name = value" for each.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Runs every reader for the employee and period given in args.
        /// </summary>
        public static void Main(string[] args)
        {
            Dictionary<string, object> personalData = new Dictionary<string, object>();
            // Fewer than three arguments make one of these indexers throw
            // IndexOutOfRangeException, before any reader runs.
            personalData["EmployeeID"] = args[0];
            personalData["Column1"] = args[1];
            personalData["Column2"] = args[2];
            // Without a fourth argument the key is left out, not set to null. The tests show that
            // a missing key makes the overtime readers return an empty string.
            if (args.Length > 3)
            {
                personalData["WorkScheduleType"] = args[3];
            }

            // One instance serves every call, and each call gets the same personalData.
            TMToPY tmToPY = new TMToPY();
            // The result is joined to its label by string concatenation, so a null result would
            // print as just the label.
            Console.WriteLine("TarifHINO1 = " + tmToPY.TarifHINO1(personalData));
            Console.WriteLine("TarifHINO2 = " + tmToPY.TarifHINO2(personalData));
            Console.WriteLine("TarifHINO3 = " + tmToPY.TarifHINO3(personalData));
            // The total is printed after its three parts, so its value can be checked against
            // their sum.
            Console.WriteLine("TotalTarifHINO = " + tmToPY.TotalTarifHINO(personalData));
            Console.WriteLine("TarifCPO1 = " + tmToPY.TarifCPO1(personalData));
            Console.WriteLine("TarifCPO2 = " + tmToPY.TarifCPO2(personalData));
            Console.WriteLine("TarifCPO3 = " + tmToPY.TarifCPO3(personalData));
            Console.WriteLine("TotalTarifCPO = " + tmToPY.TotalTarifCPO(personalData));
            Console.WriteLine("TotalTarifPinalti = " + tmToPY.TotalTarifPinalti(personalData));
            Console.WriteLine("TotalTotalTarifTripHino = " + tmToPY.TotalTotalTarifTripHino(personalData));
            Console.WriteLine("TarifPremiHelper = " + tmToPY.TarifPremiHelper(personalData));
            Console.WriteLine("TarifUangMakan = " + tmToPY.TarifUangMakan(personalData));
            Console.WriteLine("TarifPremiOperator = " + tmToPY.TarifPremiOperator(personalData));
            Console.WriteLine("TotalTarifBinaMarga = " + tmToPY.TotalTarifBinaMarga(personalData));
            Console.WriteLine("TarifUpahPokokPanen = " + tmToPY.TarifUpahPokokPanen(personalData));
            Console.WriteLine("TarifPremiBasisPanen = " + tmToPY.TarifPremiBasisPanen(personalData));
            Console.WriteLine("TarifOverBasisPanen = " + tmToPY.TarifOverBasisPanen(personalData));
            Console.WriteLine("TarifBRDPanen = " + tmToPY.TarifBRDPanen(personalData));
            Console.WriteLine("TarifTotalPanen = " + tmToPY.TarifTotalPanen(personalData));
            Console.WriteLine("TarifPerawatan21 = " + tmToPY.TarifPerawatan21(personalData));
            Console.WriteLine("SelisihTarget = " + tmToPY.SelisihTarget(personalData));
            Console.WriteLine("UpahCapaiTarget = " + tmToPY.UpahCapaiTarget(personalData));
            Console.WriteLine("PremiCapaiTarget = " + tmToPY.PremiCapaiTarget(personalData));
            Console.WriteLine("TotalPerawatan = " + tmToPY.TotalPerawatan(personalData));
            // These four readers pick the overtime row by WorkScheduleType, which the tests show.
            Console.WriteLine("OVT150Number = " + tmToPY.OVT150Number(personalData));
            Console.WriteLine("OVT200Number = " + tmToPY.OVT200Number(personalData));
            Console.WriteLine("OVT300Number = " + tmToPY.OVT300Number(personalData));
            Console.WriteLine("OVT400Number = " + tmToPY.OVT400Number(personalData));
        }
    }
}
