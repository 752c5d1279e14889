-- The stored procedures TMToPY calls, for PostgreSQL: each procedure is a set-returning
-- function that reads its figures from a table of the same name plus _data. Safe to load again.

CREATE TABLE IF NOT EXISTS cbiatmtopyhinotarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TarifQtyTrip1" numeric(18,2),
    "TarifQtyTrip2" numeric(18,2),
    "TarifQtyTrip3" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYHINOTARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TarifQtyTrip1" numeric, "TarifQtyTrip2" numeric, "TarifQtyTrip3" numeric)
LANGUAGE sql AS $$
    SELECT "TarifQtyTrip1", "TarifQtyTrip2", "TarifQtyTrip3"
    FROM cbiatmtopyhinotarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopycpotarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TarifCPORett" numeric(18,2),
    "TarifCPO2Rett" numeric(18,2),
    "TarifCPO3Rett" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYCPOTARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TarifCPORett" numeric, "TarifCPO2Rett" numeric, "TarifCPO3Rett" numeric)
LANGUAGE sql AS $$
    SELECT "TarifCPORett", "TarifCPO2Rett", "TarifCPO3Rett"
    FROM cbiatmtopycpotarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopypinaltitarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TotalTarifPinalti" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYPINALTITARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TotalTarifPinalti" numeric)
LANGUAGE sql AS $$
    SELECT "TotalTarifPinalti"
    FROM cbiatmtopypinaltitarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopytriphinotarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TotalTarifTripHino" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYTRIPHINOTARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TotalTarifTripHino" numeric)
LANGUAGE sql AS $$
    SELECT "TotalTarifTripHino"
    FROM cbiatmtopytriphinotarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopybinamargatarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TarifPremiHelper" numeric(18,2),
    "TarifUangMakan" numeric(18,2),
    "TarifPremiOperator" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYBINAMARGATARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TarifPremiHelper" numeric, "TarifUangMakan" numeric, "TarifPremiOperator" numeric)
LANGUAGE sql AS $$
    SELECT "TarifPremiHelper", "TarifUangMakan", "TarifPremiOperator"
    FROM cbiatmtopybinamargatarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopypanentarif_data (
    employeeid text,
    column1 text,
    column2 text,
    workscheduletype text,
    "AmountUpahPokok" numeric(18,2),
    "AmountPremiBasis" numeric(18,2),
    "AmountOverBasis" numeric(18,2),
    "AmountBRD" numeric(18,2),
    "TotalAmountPanen" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYPANENTARIF(p_employeeid text, p_column1 text, p_column2 text, p_workscheduletype text)
RETURNS TABLE ("AmountUpahPokok" numeric, "AmountPremiBasis" numeric, "AmountOverBasis" numeric, "AmountBRD" numeric, "TotalAmountPanen" numeric)
LANGUAGE sql AS $$
    SELECT "AmountUpahPokok", "AmountPremiBasis", "AmountOverBasis", "AmountBRD", "TotalAmountPanen"
    FROM cbiatmtopypanentarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2 AND workscheduletype = p_workscheduletype
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopyperawatantarif_data (
    employeeid text,
    column1 text,
    column2 text,
    "TarifPerawatan21" numeric(18,2),
    "SelisihTarget" numeric(18,2),
    "UpahCapaiTarget" numeric(18,2),
    "PremiCapaiTarget" numeric(18,2),
    "TotalPerawatan" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYPERAWATANTARIF(p_employeeid text, p_column1 text, p_column2 text)
RETURNS TABLE ("TarifPerawatan21" numeric, "SelisihTarget" numeric, "UpahCapaiTarget" numeric, "PremiCapaiTarget" numeric, "TotalPerawatan" numeric)
LANGUAGE sql AS $$
    SELECT "TarifPerawatan21", "SelisihTarget", "UpahCapaiTarget", "PremiCapaiTarget", "TotalPerawatan"
    FROM cbiatmtopyperawatantarif_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2
$$;

CREATE TABLE IF NOT EXISTS cbiatmtopyovertime_data (
    employeeid text,
    column1 text,
    column2 text,
    workscheduletype text,
    "OVT150" numeric(18,2),
    "OVT200" numeric(18,2),
    "OVT300" numeric(18,2),
    "OVT400" numeric(18,2)
);

CREATE OR REPLACE FUNCTION CBIATMTOPYOVERTIME(p_employeeid text, p_column1 text, p_column2 text, p_workscheduletype text)
RETURNS TABLE ("OVT150" numeric, "OVT200" numeric, "OVT300" numeric, "OVT400" numeric)
LANGUAGE sql AS $$
    SELECT "OVT150", "OVT200", "OVT300", "OVT400"
    FROM cbiatmtopyovertime_data
    WHERE employeeid = p_employeeid AND column1 = p_column1 AND column2 = p_column2 AND workscheduletype = p_workscheduletype
$$;
