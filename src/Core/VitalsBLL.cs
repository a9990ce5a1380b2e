/*
 * Gives the vitals panel its data: the doctor's marked vital names and the patient's recent vitals
 * rows, both through ClassDbFunctions.GetDataTable with bound parameters.
 */
using System;
using System.Data;
using Npgsql;

namespace Cylaza.Sysatro.CAS.Core
{
    public class VitalsBLL
    {
        // The vitals the doctor marked for the right panel, in the one column DVC_VITALNAME.
        public DataTable SelecteVitalsforRightPanel(string doCode)
        {
            return ClassDbFunctions.GetDataTable("SELECT dvc_vitalname FROM doctor_vitals_config WHERE dvc_docode = @doCode",
                new NpgsqlParameter("doCode", doCode));
        }

        // The patient's latest vitals records from fromDate on, newest first, each with the panic limits beside it.
        public DataTable RetrieveByVisitDateinRightPanel(string ptNo, int count, DateTime fromDate)
        {
            // CROSS JOIN adds every column of vital_panic_limits to each vitals row, so a one-row
            // limits table puts its limits on each record; count caps the rows, which are taken
            // newest first.
            return ClassDbFunctions.GetDataTable(
                "SELECT v.*, l.* FROM op_vitals v CROSS JOIN vital_panic_limits l" +
                " WHERE v.pt_no = @ptNo AND v.ent_date >= @fromDate ORDER BY v.ent_date DESC LIMIT @count",
                new NpgsqlParameter("ptNo", ptNo), new NpgsqlParameter("fromDate", fromDate), new NpgsqlParameter("count", count));
        }
    }
}
