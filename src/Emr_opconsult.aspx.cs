/*
 * Builds the vital-signs panel of the outpatient consult page as an HTML table and writes it into
 * divVtlslists whenever the page loads. LoadVitals first checks the VisitDate request value. It
 * then asks VitalsBLL which vitals are marked for display and maps each marked vital name to the
 * data columns that hold its value and its panic limits. Next it loads the patient's vitals rows,
 * keeps only those columns, and for each marked vital takes the newest positive reading. Each
 * reading becomes a date row and a value row, coloured red when both panic limits are set and the
 * reading lies outside them. Any exception is logged through GenFunction and makes the method
 * return false.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using Cylaza.Sysatro.CAS.Domain;
using Cylaza.Sysatro.CAS.Core;

public partial class EMR_OPConsult : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Runs on every request, postbacks included, because no IsPostBack test guards the call. The
    /// panel is rebuilt each time from the request values VisitDate, pt_no and DoCode, so the page
    /// keeps no state of its own between requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The bool that LoadVitals returns is discarded here. A failure therefore shows only as
        // the log entry written in its catch block, and divVtlslists keeps whatever content it had
        // before.
        LoadVitals();
    }

    /// <summary>
    /// Returns true only when the sorted projection of the patient's vitals holds at least one row;
    /// the heading text is set at the same point. Every other path returns false, including each
    /// "no vital signs" branch, the prompt to mark vitals and the catch block. The HTML reaches
    /// divVtlslists.InnerHtml only when nothing throws before the final assignment.
    /// </summary>
    private bool LoadVitals()
    {
        // Receives the retrieved vitals rows. This empty table is replaced by the retrieval result
        // before anything reads it.
        var dvVitals = new System.Data.DataTable();
        // Filled through the ref argument of ConvertToDate. It starts at the default DateTime and
        // stays there if parsing fails.
        DateTime dtVisitDate = default(DateTime);
        var objBLL = new ClassDbFunctions();
        var sbData = new StringBuilder();
        var objSettingsBLL = new SettingsBLL();
        // A default settings object that GetHospitalSettings replaces once marked vitals exist.
        // Only its DefaultUnitOfTemp is read below, to pick the temperature unit letter.
        var eHospitalSettings = new HospitalSettingsDto();
        var objVitalsBLL = new VitalsBLL();


        // Starts false and is set true in one place only, when the sorted projection has rows.
        // Every early exit and the catch block therefore leave it false.
        bool blnRecordFound = false;
        try
        {
            // ConvertToDate fills dtVisitDate by reference and returns false when VisitDate does
            // not match dd/MM/yyyy. The exception thrown then jumps straight to the catch block,
            // so for a bad date no HTML is written at all, not even the closing tags.
            if (!objBLL.ConvertToDate(Request["VisitDate"], ref dtVisitDate, "dd/MM/yyyy"))
            {
                throw new Exception("Invalid Visit Date");
            }

            string vital = "";
            // If the pt_no request value is absent, Request returns null and the Length test below
            // throws. The catch block logs that exception and the method returns false.
            string ptNo = Request["pt_no"];
            // With an empty pt_no, none of the table body or its opening tags is built, and
            // control falls through to the closing tags after this block.
            if ((ptNo.Length > 0))
            {
                // Called with the DoCode request value. Each returned row names one marked vital
                // in DVC_VITALNAME. An empty result leads to the prompt to mark vital signs in the
                // parameter settings page instead of a lookup of the patient's data.
                var markedVitals = objVitalsBLL.SelecteVitalsforRightPanel(Request["DoCode"]);
                // The opening div and table tags are written only inside this branch, while their
                // closing tags are appended after it whatever the value of pt_no.
                sbData.Append("<div style='width:100%;'>");
                sbData.Append("<table style='width:100%;' id='tblVitals' cellspacing='0' cellpadding='0'>");


                // From here the order of steps matters. Status has to be filled before
                // DVC_VITALNAME is removed, and the ENT_DATE row has to be added before the null
                // filter and the join.
                if (markedVitals.Rows.Count > 0)
                {
                    // Adds a string column that is null in every row. The chain below fills it
                    // with a comma list of the data columns a vital needs. Rows it leaves null are
                    // dropped by the status filter further down.
                    markedVitals.Columns.Add("Status", Type.GetType("System.String"));
                    // Select() with no filter returns all rows as an array. The loop writes only
                    // the Status field, so the collection is not changed while it is walked.
                    foreach (System.Data.DataRow row in markedVitals.Select())
                    {
                        // Each branch compares DVC_VITALNAME exactly, case included, and stores
                        // the value column first, followed by its lower and upper panic columns.
                        // The value column name often differs from the marked name: OPN_TEMPRATURE
                        // maps to TEMPERATURE with TEMP_PANIC_MIN and TEMP_PANIC_MAX. A name that
                        // no branch matches keeps a null Status and is dropped later.
                        if (row["DVC_VITALNAME"].ToString() == "OPN_TEMPRATURE")
                        {
                            row["Status"] = "TEMPERATURE,TEMP_PANIC_MIN,TEMP_PANIC_MAX";
                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_PULSE")
                        {

                            // Pulse reads the PULSE value column with the PULSE_PANIC_MIN and
                            // PULSE_PANIC_MAX limits, matching the names used in the pulse display
                            // block.
                            row["Status"] = "PULSE,PULSE_PANIC_MIN,PULSE_PANIC_MAX";
                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_RESPIRATION")
                        {
                            // The respiration limit columns use the shorter RESP prefix. These
                            // names must match the columns read in the respiration display block,
                            // or the row lookup there throws.
                            row["Status"] = "RESPIRATION,RESP_PANIC_MIN,RESP_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_SBP")
                        {
                            // The systolic entry also brings in all three diastolic columns. The
                            // blood pressure row shows SBP and DBP together, and its colour test
                            // reads both sets of limits, so those columns must be projected
                            // whenever SBP is.
                            row["Status"] = "SBP,SBP_PANIC_MIN,SBP_PANIC_MAX,DBP,DBP_PANIC_MIN,DBP_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_DBP")
                        {
                            // Marking DBP alone adds only the diastolic columns. No display block
                            // reads DBP by itself, so it appears only inside the blood pressure
                            // row, and that row needs the SBP column to be present.
                            row["Status"] = "DBP,DBP_PANIC_MIN,DBP_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_WEIGHT")
                        {
                            // Weight uses WEIGHT with the WEIGHT_PANIC_MIN and WEIGHT_PANIC_MAX
                            // limits.
                            row["Status"] = "WEIGHT,WEIGHT_PANIC_MIN,WEIGHT_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_HEIGHT")
                        {
                            // Height uses HEIGHT with the HEIGHT_PANIC_MIN and HEIGHT_PANIC_MAX
                            // limits.
                            row["Status"] = "HEIGHT,HEIGHT_PANIC_MIN,HEIGHT_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "HR")
                        {
                            // HR keeps the same name for its value column and uses the
                            // HR_PANIC_MIN and HR_PANIC_MAX limits.
                            row["Status"] = "HR,HR_PANIC_MIN,HR_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "OPN_BIRTHWEIGHT")
                        {
                            // OPN_BIRTHWEIGHT maps to BIRTHWEIGHT and its two BIRTHWEIGHT_PANIC
                            // limit columns.
                            row["Status"] = "BIRTHWEIGHT,BIRTHWEIGHT_PANIC_MIN,BIRTHWEIGHT_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "WC")
                        {
                            // WC maps to the WAISTC value column, with limits under the
                            // WAISTC_PANIC prefix.
                            row["Status"] = "WAISTC,WAISTC_PANIC_MIN,WAISTC_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "NAC_EWS")
                        {
                            // NAC_EWS maps to EWS. Its limit columns use the VNN_EWSPANIC prefix,
                            // with no underscore before PANIC, exactly as the EWS display block
                            // reads them.
                            row["Status"] = "EWS,VNN_EWSPANIC_MIN,VNN_EWSPANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "HIP_CIRC")
                        {
                            // HIP_CIRC maps to HIPC, with limits under the HIPC_PANIC prefix.
                            row["Status"] = "HIPC,HIPC_PANIC_MIN,HIPC_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "MIDARM_CIRC")
                        {
                            // MIDARM_CIRC maps to MIDARMC, but its limit columns drop the final C
                            // and read MIDARM_PANIC_MIN and MIDARM_PANIC_MAX.
                            row["Status"] = "MIDARMC,MIDARM_PANIC_MIN,MIDARM_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "HEADNECK_CIRC")
                        {
                            // HEADNECK_CIRC maps to HEADNECKC, with limits under the
                            // HEADNECKC_PANIC prefix.
                            row["Status"] = "HEADNECKC,HEADNECKC_PANIC_MIN,HEADNECKC_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "SPO2")
                        {
                            // SPO2 keeps the same name for its value column and its limits.
                            row["Status"] = "SPO2,SPO2_PANIC_MIN,SPO2_PANIC_MAX";
                        }
                        else if (row["DVC_VITALNAME"].ToString() == "CRT")
                        {
                            // CRT keeps the same name for its value column and its limits.
                            row["Status"] = "CRT,CRT_PANIC_MIN,CRT_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "BLOOD_GLUCOSE")
                        {
                            // BLOOD_GLUCOSE maps to the BGLEVEL value column, while its limits
                            // keep the longer BLOODGLUCOSE_PANIC prefix.
                            row["Status"] = "BGLEVEL,BLOODGLUCOSE_PANIC_MIN,BLOODGLUCOSE_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "PAINSCORE_VITAL")
                        {
                            // PAINSCORE_VITAL maps to PAINSCORE and its PAINSCORE_PANIC limits.
                            row["Status"] = "PAINSCORE,PAINSCORE_PANIC_MIN,PAINSCORE_PANIC_MAX";

                        }
                        else if (row["DVC_VITALNAME"].ToString() == "HC")
                        {
                            // HC maps to HEADC. No branch produces BMI, so BMI is never projected
                            // into the display table, although the row filter below still counts
                            // it.
                            row["Status"] = "HEADC,HEADC_PANIC_MIN,HEADC_PANIC_MAX";

                        }

                    }

                    // The name column is removed only after every row is mapped. Removing it first
                    // means the value in the row added next goes into a remaining column rather
                    // than into DVC_VITALNAME.
                    markedVitals.Columns.Remove("DVC_VITALNAME");
                    // Adds a row whose first remaining column holds the text ENT_DATE; its other
                    // fields stay null. When Status is that first column, ENT_DATE passes the null
                    // filter and joins the column list. The ENT_DATE desc sorts and the date rows
                    // in every display block depend on that column being there.
                    markedVitals.Rows.Add(new object[] { "ENT_DATE" });

                    // Keeps only rows with a mapped Status, so unknown vital names drop out here.
                    // The lowercase name status finds the Status column because column lookup by
                    // name ignores case when no other column differs only by case.
                    markedVitals = markedVitals.Select("status is not null").CopyToDataTable();
                    // Joins every Status list into one string. For example, the rows
                    // PULSE,PULSE_PANIC_MIN,PULSE_PANIC_MAX, then the SBP list ending in
                    // DBP_PANIC_MAX, then DBP,DBP_PANIC_MIN,DBP_PANIC_MAX, then ENT_DATE give one
                    // comma list in which the three DBP names appear twice.
                    string vitalColumns = String.Join(",", markedVitals.AsEnumerable().Select(a => a["status"].ToString()).ToArray());
                    // Strips commas from both ends of the joined list, so Split below does not
                    // yield an empty leading or trailing name.
                    vitalColumns = vitalColumns.Trim(',');
                    // Distinct keeps the first occurrence of each name and keeps their order. In
                    // the example above the DBP names appear once and the array ends with
                    // ENT_DATE. Every name must exist as a column of the retrieved vitals table
                    // for the projection further down to succeed.
                    string[] selectVitalsValue = vitalColumns.Split(',').Distinct().ToArray();
                    // Loaded only when marked vitals exist. The temperature rows read its unit
                    // setting.
                    eHospitalSettings = objSettingsBLL.GetHospitalSettings();
                    // Loads the patient's vitals using the pt_no value, the number 10 and the
                    // default DateTime value. The result has to carry every column named in
                    // selectVitalsValue and every column named in the nonzero filter below.
                    dvVitals = objVitalsBLL.RetrieveByVisitDateinRightPanel(ptNo, 10, new DateTime());

                    // When retrieval returns no rows, the single "No vital signs found" row
                    // replaces the table body.
                    if (dvVitals.Rows.Count > 0)
                    {
                        DataTable recordedVitals;

                        // Keeps rows where at least one vital, BMI included, is nonzero, newest
                        // first. Length is tested before copying because CopyToDataTable throws on
                        // an empty set of rows. A table whose rows are all zero counts as having
                        // no vital signs.
                        if (dvVitals.Select("TEMPERATURE<>0 or PULSE<>0 or RESPIRATION<>0 or SBP<>0 or DBP<>0 or WEIGHT<>0 or HEIGHT<>0 or BMI<>0 or HR<>0 or HEADC<>0 or BIRTHWEIGHT<>0 or WAISTC<>0 or HIPC<>0 or MIDARMC<>0 or HEADNECKC<>0 or SPO2<>0 or CRT<>0 or BGLEVEL<>0 or PAINSCORE<>0 or EWS<>0", "ENT_DATE desc").Length > 0)
                        {
                            // Same filter and order, now copied into a table. The copy keeps the
                            // full retrieved schema, including columns for vitals that were not
                            // marked.
                            recordedVitals = dvVitals.Select("TEMPERATURE<>0 or PULSE<>0 or RESPIRATION<>0 or SBP<>0 or DBP<>0 or WEIGHT<>0 or HEIGHT<>0 or BMI<>0 or HR<>0 or HEADC<>0 or BIRTHWEIGHT<>0 or WAISTC<>0 or HIPC<>0 or MIDARMC<>0 or HEADNECKC<>0 or SPO2<>0 or CRT<>0 or BGLEVEL<>0 or PAINSCORE<>0 or EWS<>0 ", "ENT_DATE desc").CopyToDataTable();

                            if (recordedVitals.Rows.Count > 0)
                            {
                                DataTable mytable;
                                // ToTable with false keeps duplicate rows and returns only the
                                // named columns, in the order of selectVitalsValue. If a name is
                                // not a column of recordedVitals, an exception is raised, which
                                // ends in the catch block with a false result.
                                mytable = recordedVitals.DefaultView.ToTable(false, selectVitalsValue);

                                if (mytable.Rows.Count > 0)
                                {
                                    var vitalString = new StringBuilder();
                                    vital = vitalString.Append(mytable.Columns.Contains("TEMPERATURE") ? "TEMPERATURE<>0 " : "").
                                        Append(mytable.Columns.Contains("PULSE") ? " or PULSE<>0" : "").
                                        Append(mytable.Columns.Contains("RESPIRATION") ? " or RESPIRATION<>0" : "").
                                        Append(mytable.Columns.Contains("SBP") ? " or SBP<>0" : "").
                                        Append(mytable.Columns.Contains("DBP") ? " or DBP<>0" : "").
                                        Append(mytable.Columns.Contains("WEIGHT") ? " or WEIGHT<>0" : "").
                                        Append(mytable.Columns.Contains("HEIGHT") ? " or HEIGHT<>0" : "").
                                        Append(mytable.Columns.Contains("BMI") ? " or BMI<>0" : "").
                                        Append(mytable.Columns.Contains("HR") ? " or HR<>0" : "").
                                        Append(mytable.Columns.Contains("HEADC") ? " or HEADC<>0" : "").
                                        Append(mytable.Columns.Contains("BIRTHWEIGHT") ? " or BIRTHWEIGHT<>0" : "").
                                        Append(mytable.Columns.Contains("WAISTC") ? " or WAISTC<>0" : "").
                                        Append(mytable.Columns.Contains("HIPC") ? " or HIPC<>0" : "").
                                        Append(mytable.Columns.Contains("MIDARMC") ? " or MIDARMC<>0" : "").
                                        Append(mytable.Columns.Contains("HEADNECKC") ? " or HEADNECKC<>0" : "").
                                        Append(mytable.Columns.Contains("SPO2") ? " or SPO2<>0" : "").
                                        Append(mytable.Columns.Contains("CRT") ? " or CRT<>0" : "").
                                        Append(mytable.Columns.Contains("BGLEVEL") ? " or BGLEVEL<>0" : "").
                                        Append(mytable.Columns.Contains("PAINSCORE") ? " or PAINSCORE<>0" : "").
                                        Append(mytable.Columns.Contains("EWS") ? "or EWS<>0" : "").ToString();
                                    string vitalFilter;

                                    if (vital.StartsWith(" or "))
                                        vitalFilter = vital.Substring(4);
                                    else
                                        vitalFilter = vital;

                                    // An empty filter matches every row, and the ENT_DATE
                                    // descending sort puts the latest entry first.
                                    if (mytable.Select("", "ENT_DATE desc").Length > 0)
                                    {
                                        // One working table shared by all the display blocks
                                        // below. Each block empties it and then replaces it with
                                        // its own filtered copy, so no block sees another block's
                                        // rows.
                                        DataTable DT = new DataTable();
                                        // mytable is replaced by the sorted copy. Each per-vital
                                        // selection below applies its own ENT_DATE descending sort
                                        // anyway.
                                        mytable = mytable.Select("", "ENT_DATE desc").CopyToDataTable();
                                        if (mytable.Rows.Count > 0)
                                        {
                                            // The heading and a true result are set as soon as the
                                            // projection has rows. This happens even when every
                                            // marked vital in those rows is zero, because the
                                            // earlier filter also counts vitals that were not
                                            // marked. In that case no value rows follow and the
                                            // table has no body.
                                            divVHeading.InnerText = "Vital Signs";
                                            blnRecordFound = true;
                                            // Each block runs only when its value column was
                                            // projected, that is, when the vital was marked. The
                                            // blocks run in this fixed order, so the display order
                                            // does not follow the order of the marked rows.
                                            if (mytable.Columns.Contains("TEMPERATURE"))
                                            {
                                                // Clear removes DT's rows and Reset drops its
                                                // columns. If the positive-value selection finds
                                                // nothing, DT stays an empty table and this block
                                                // appends nothing.
                                                DT.Clear();
                                                DT.Reset();
                                                // The newest row with a positive temperature is
                                                // chosen on its own, without regard to the other
                                                // vitals. Each vital can therefore come from a
                                                // different entry, which is why every block prints
                                                // its own date row.
                                                if (mytable.Select("TEMPERATURE>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("TEMPERATURE>0", "ENT_DATE desc").CopyToDataTable();
                                                    // The colour test runs only when the reading and
                                                    // both panic limits are positive. Conversion.Val
                                                    // reads each value as a double, and a zero or
                                                    // non-numeric limit reads as 0. That skips the test,
                                                    // and the else branch shows the value without
                                                    // colour.
                                                    if (!Information.IsDBNull(DT.Rows[0]["TEMPERATURE"]) && Conversion.Val(DT.Rows[0]["TEMPERATURE"]) > 0 && Conversion.Val(DT.Rows[0]["TEMP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["TEMP_PANIC_MAX"]) > 0)
                                                    {
                                                        // Out of range means strictly below the minimum or
                                                        // strictly above the maximum, so a reading equal to
                                                        // a limit is not flagged. For example, 39.5 with
                                                        // limits 35 and 38 lies above 38 and turns red. The
                                                        // non-short-circuit | evaluates both comparisons but
                                                        // gives the same result as ||.
                                                        if ((Conversion.Val(DT.Rows[0]["TEMPERATURE"]) < Conversion.Val(DT.Rows[0]["TEMP_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["TEMPERATURE"]) > Conversion.Val(DT.Rows[0]["TEMP_PANIC_MAX"])))
                                                        {
                                                            // Appends a date row spanning both cells, formatted
                                                            // by GetDateString as dd/MM/yyyy hh:mm:ss tt, then
                                                            // the label and the value in bold with a red inline
                                                            // colour. The unit is F only when String.Compare
                                                            // finds DefaultUnitOfTemp equal to F. That
                                                            // comparison is case-sensitive, so f, null or any
                                                            // other value shows C.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["TEMPERATURE"]) != 0 ? "<tr ><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Temperature</td><td style='color:red;'> <b> " +
                                                                 DT.Rows[0]["TEMPERATURE"] + "<sup> O</sup> " + Interaction.IIf(String.Compare(eHospitalSettings.DefaultUnitOfTemp, "F") == 0, "F", "C") + "</b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            // The same two rows as the flagged case but without
                                                            // the red style, used for a reading inside its
                                                            // limits or equal to one of them.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["TEMPERATURE"]) != 0 ? "<tr ><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Temperature</td><td> <b> " + DT.Rows[0]["TEMPERATURE"] + "<sup> O</sup> " + Interaction.IIf(String.Compare(eHospitalSettings.DefaultUnitOfTemp, "F") == 0, "F", "C") + "</b></td></tr>" : ""));

                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Shown without colour because at least one panic
                                                        // limit is zero, empty or not numeric, so no range
                                                        // can be checked.
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["TEMPERATURE"]) != 0 ? "<tr ><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Temperature</td><td> <b> " + DT.Rows[0]["TEMPERATURE"] + "<sup> O</sup> " + Interaction.IIf(String.Compare(eHospitalSettings.DefaultUnitOfTemp, "F") == 0, "F", "C") + "</b></td></tr>" : ""));
                                                    }
                                                }
                                            }

                                            // Pulse follows the same pattern as temperature: the
                                            // newest positive PULSE, checked against
                                            // PULSE_PANIC_MIN and PULSE_PANIC_MAX, with the value
                                            // followed by /min.
                                            if (mytable.Columns.Contains("PULSE"))
                                            {
                                                // DT is emptied again, so a pulse block that finds
                                                // no positive reading cannot reuse the rows left by
                                                // the temperature block.
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("PULSE>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("PULSE>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["PULSE"]) && Conversion.Val(DT.Rows[0]["PULSE"]) > 0 && Conversion.Val(DT.Rows[0]["PULSE_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["PULSE_PANIC_MAX"]) > 0)
                                                    {
                                                        // For example, a pulse of 130 with limits 50 and 120
                                                        // exceeds the maximum and shows in red, while
                                                        // exactly 120 does not.
                                                        if ((Conversion.Val(DT.Rows[0]["PULSE"]) < Conversion.Val(DT.Rows[0]["PULSE_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["PULSE"]) > Conversion.Val(DT.Rows[0]["PULSE_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["PULSE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pulse</td><td style='color:red;'>  <b> " +
                                                            DT.Rows[0]["PULSE"] + " /min </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["PULSE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pulse</td><td>  <b> " +
                                                            DT.Rows[0]["PULSE"] + " /min </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["PULSE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pulse</td><td>  <b> " +
                                                            DT.Rows[0]["PULSE"] + " /min </b></td></tr>" : ""));

                                                    }

                                                }
                                            }

                                            // Respiration is shown as the newest positive
                                            // RESPIRATION reading, with /min after the value.
                                            if (mytable.Columns.Contains("RESPIRATION"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("RESPIRATION>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("RESPIRATION>0", "ENT_DATE desc").CopyToDataTable();
                                                    // Reads the RESP_PANIC columns that the respiration
                                                    // mapping brought into the projection. Indexing a
                                                    // row by a column name it lacks throws, which would
                                                    // end the method in the catch block.
                                                    if (!Information.IsDBNull(DT.Rows[0]["RESPIRATION"]) && Conversion.Val(DT.Rows[0]["RESPIRATION"]) > 0 && Conversion.Val(DT.Rows[0]["RESP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["RESP_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["RESPIRATION"]) < Conversion.Val(DT.Rows[0]["RESP_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["RESPIRATION"]) > Conversion.Val(DT.Rows[0]["RESP_PANIC_MAX"])))
                                                        {
                                                            // For example, a respiration rate of 8 with limits
                                                            // 10 and 30 lies below the minimum and shows in red.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["RESPIRATION"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Respiration</td><td style='color:red'>  <b> " +
                                                            DT.Rows[0]["RESPIRATION"] + " /min </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["RESPIRATION"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Respiration</td><td>  <b> " +
                                                            DT.Rows[0]["RESPIRATION"] + " /min </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["RESPIRATION"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Respiration</td><td>  <b> " +
                                                            DT.Rows[0]["RESPIRATION"] + " /min </b></td></tr>" : ""));
                                                    }

                                                }

                                            }

                                            // Runs only when SBP was projected. DBP has no block
                                            // of its own and appears only inside this blood
                                            // pressure row.
                                            if (mytable.Columns.Contains("SBP"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                // Takes the latest row with a positive SBP. DBP is
                                                // read from that same row even when it is zero or
                                                // empty there, and is printed as it stands.
                                                if (mytable.Select("SBP>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("SBP>0", "ENT_DATE desc").CopyToDataTable();
                                                    // The DBP columns are always present here because
                                                    // the SBP mapping lists them. The colour test is
                                                    // entered when either pressure is positive and has
                                                    // both its limits positive. When neither side
                                                    // qualifies, the else branch shows the pair without
                                                    // colour.
                                                    if ((!Information.IsDBNull(DT.Rows[0]["SBP"]) && Conversion.Val(DT.Rows[0]["SBP"]) > 0 && Conversion.Val(DT.Rows[0]["SBP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["SBP_PANIC_MAX"]) > 0) | (!Information.IsDBNull(DT.Rows[0]["DBP"]) && Conversion.Val(DT.Rows[0]["DBP"]) > 0 && Conversion.Val(DT.Rows[0]["DBP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["DBP_PANIC_MAX"]) > 0))
                                                    {
                                                        // Flags the row red when SBP lies outside its limits
                                                        // or DBP lies outside its own, each side tested only
                                                        // when its two limits are positive. For example, SBP
                                                        // 150 and DBP 85 with limits 90 to 140 and 60 to 90
                                                        // turn red because 150 exceeds 140.
                                                        if ((Conversion.Val(DT.Rows[0]["SBP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["SBP_PANIC_MAX"]) > 0 && ((Conversion.Val(DT.Rows[0]["SBP"]) < Conversion.Val(DT.Rows[0]["SBP_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["SBP"]) > Conversion.Val(DT.Rows[0]["SBP_PANIC_MAX"])))) | (Conversion.Val(DT.Rows[0]["DBP_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["DBP_PANIC_MAX"]) > 0 && ((Conversion.Val(DT.Rows[0]["DBP"]) < Conversion.Val(DT.Rows[0]["DBP_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["DBP"]) > Conversion.Val(DT.Rows[0]["DBP_PANIC_MAX"])))))
                                                        {
                                                            // Writes both values from the chosen row as SBP /
                                                            // DBP mm Hg under the label Blood Pressure.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["SBP"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Blood Pressure</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["SBP"] + " / " + DT.Rows[0]["DBP"] + " mm Hg </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            // The uncoloured form, used when both pressures with
                                                            // positive limits lie within or on those limits.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["SBP"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Blood Pressure</td><td>  <b> " +
                                                        DT.Rows[0]["SBP"] + " / " + DT.Rows[0]["DBP"] + " mm Hg </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["SBP"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Blood Pressure</td><td>  <b> " +
                                                        DT.Rows[0]["SBP"] + " / " + DT.Rows[0]["DBP"] + " mm Hg </b></td></tr>" : ""));
                                                    }

                                                }

                                            }

                                            // Weight is shown as the newest positive WEIGHT
                                            // reading, in kg, checked against the WEIGHT_PANIC
                                            // limits.
                                            if (mytable.Columns.Contains("WEIGHT"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("WEIGHT>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("WEIGHT>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["WEIGHT"]) && Conversion.Val(DT.Rows[0]["WEIGHT"]) > 0 && Conversion.Val(DT.Rows[0]["WEIGHT_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["WEIGHT_PANIC_MAX"]) > 0)
                                                    {
                                                        // For example, a weight of 2 kg with limits 3 and
                                                        // 200 lies below the minimum and shows in red.
                                                        if ((Conversion.Val(DT.Rows[0]["WEIGHT"]) < Conversion.Val(DT.Rows[0]["WEIGHT_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["WEIGHT"]) > Conversion.Val(DT.Rows[0]["WEIGHT_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["WEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Weight</td><td style='color:red'>  <b> " +
                                                                        DT.Rows[0]["WEIGHT"] + "  kg</b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["WEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Weight</td><td>  <b> " +
                                                                        DT.Rows[0]["WEIGHT"] + "  kg</b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["WEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Weight</td><td>  <b> " +
                                                                        DT.Rows[0]["WEIGHT"] + "  kg</b></td></tr>" : ""));
                                                    }

                                                }

                                            }

                                            // Height is shown as the newest positive HEIGHT
                                            // reading, in cm, checked against the HEIGHT_PANIC
                                            // limits.
                                            if (mytable.Columns.Contains("HEIGHT"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("HEIGHT>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("HEIGHT>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["HEIGHT"]) && Conversion.Val(DT.Rows[0]["HEIGHT"]) > 0 && Conversion.Val(DT.Rows[0]["HEIGHT_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["HEIGHT_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["HEIGHT"]) < Conversion.Val(DT.Rows[0]["HEIGHT_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["HEIGHT"]) > Conversion.Val(DT.Rows[0]["HEIGHT_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Height</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["HEIGHT"] + " cm </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Height</td><td>  <b> " +
                                                        DT.Rows[0]["HEIGHT"] + " cm </b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["HEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Height</td><td>  <b> " +
                                                        DT.Rows[0]["HEIGHT"] + " cm </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // HR is shown as the newest positive HR reading, in
                                            // /min, and keeps its own column name as its label.
                                            if (mytable.Columns.Contains("HR"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("HR>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("HR>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["HR"]) && Conversion.Val(DT.Rows[0]["HR"]) > 0 && Conversion.Val(DT.Rows[0]["HR_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["HR_PANIC_MAX"]) > 0)
                                                    {
                                                        // An HR equal to either limit is in range. Only a
                                                        // value strictly below HR_PANIC_MIN or strictly
                                                        // above HR_PANIC_MAX is coloured.
                                                        if ((Conversion.Val(DT.Rows[0]["HR"]) < Conversion.Val(DT.Rows[0]["HR_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["HR"]) > Conversion.Val(DT.Rows[0]["HR_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HR"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>HR</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["HR"] + " /min </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HR"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>HR</td><td>  <b> " +
                                                        DT.Rows[0]["HR"] + " /min </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["HR"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>HR</td><td>  <b> " +
                                                        DT.Rows[0]["HR"] + " /min </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // Head circumference comes from the HEADC column,
                                            // which the HC mapping supplies, and is labelled Head
                                            // Circum in cm.
                                            if (mytable.Columns.Contains("HEADC"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("HEADC>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("HEADC>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["HEADC"]) && Conversion.Val(DT.Rows[0]["HEADC"]) > 0 && Conversion.Val(DT.Rows[0]["HEADC_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["HEADC_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["HEADC"]) < Conversion.Val(DT.Rows[0]["HEADC_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["HEADC"]) > Conversion.Val(DT.Rows[0]["HEADC_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEADC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Circum</td><td style='color:red'>  <b> " +
                                                                  DT.Rows[0]["HEADC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEADC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Circum</td><td>  <b> " +
                                                                  DT.Rows[0]["HEADC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["HEADC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Circum</td><td>  <b> " +
                                                                  DT.Rows[0]["HEADC"] + " cm </b></td></tr>" : ""));
                                                    }



                                                }

                                            }

                                            // Birth weight is shown in kg from the newest row with
                                            // a positive BIRTHWEIGHT.
                                            if (mytable.Columns.Contains("BIRTHWEIGHT"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("BIRTHWEIGHT>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("BIRTHWEIGHT>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["BIRTHWEIGHT"]) && Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) > 0 && Conversion.Val(DT.Rows[0]["BIRTHWEIGHT_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["BIRTHWEIGHT_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) < Conversion.Val(DT.Rows[0]["BIRTHWEIGHT_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) > Conversion.Val(DT.Rows[0]["BIRTHWEIGHT_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Birth Weight</td><td style='color:red'>  <b> " +
                                                                             DT.Rows[0]["BIRTHWEIGHT"] + " kg </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Birth Weight</td><td>  <b> " +
                                                                             DT.Rows[0]["BIRTHWEIGHT"] + " kg </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["BIRTHWEIGHT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Birth Weight</td><td>  <b> " +
                                                                             DT.Rows[0]["BIRTHWEIGHT"] + " kg </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // Waist circumference comes from WAISTC, which the WC
                                            // mapping supplies, and is shown in cm.
                                            if (mytable.Columns.Contains("WAISTC"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("WAISTC>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("WAISTC>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["WAISTC"]) && Conversion.Val(DT.Rows[0]["WAISTC"]) > 0 && Conversion.Val(DT.Rows[0]["WAISTC_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["WAISTC_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["WAISTC"]) < Conversion.Val(DT.Rows[0]["WAISTC_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["WAISTC"]) > Conversion.Val(DT.Rows[0]["WAISTC_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["WAISTC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Waist Circum</td><td style='color:red'>  <b> " +
                                                                     DT.Rows[0]["WAISTC"] + "  cm </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["WAISTC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Waist Circum</td><td>  <b> " +
                                                                     DT.Rows[0]["WAISTC"] + "  cm </b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["WAISTC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Waist Circum</td><td>  <b> " +
                                                                     DT.Rows[0]["WAISTC"] + "  cm </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // Hip circumference comes from HIPC and is shown in
                                            // cm.
                                            if (mytable.Columns.Contains("HIPC"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("HIPC>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("HIPC>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["HIPC"]) && Conversion.Val(DT.Rows[0]["HIPC"]) > 0 && Conversion.Val(DT.Rows[0]["HIPC_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["HIPC_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["HIPC"]) < Conversion.Val(DT.Rows[0]["HIPC_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["HIPC"]) > Conversion.Val(DT.Rows[0]["HIPC_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HIPC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Hip Circum</td><td style='color:red'>  <b> " +
                                                         DT.Rows[0]["HIPC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HIPC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Hip Circum</td><td>  <b> " +
                                                         DT.Rows[0]["HIPC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["HIPC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Hip Circum</td><td>  <b> " +
                                                         DT.Rows[0]["HIPC"] + " cm </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // Mid-arm circumference reads the value from MIDARMC
                                            // and its limits from MIDARM_PANIC_MIN and
                                            // MIDARM_PANIC_MAX, matching the shorter names set in
                                            // the mapping.
                                            if (mytable.Columns.Contains("MIDARMC"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("MIDARMC>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("MIDARMC>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["MIDARMC"]) && Conversion.Val(DT.Rows[0]["MIDARMC"]) > 0 && Conversion.Val(DT.Rows[0]["MIDARM_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["MIDARM_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["MIDARMC"]) < Conversion.Val(DT.Rows[0]["MIDARM_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["MIDARMC"]) > Conversion.Val(DT.Rows[0]["MIDARM_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["MIDARMC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Mid-Arm Circum</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["MIDARMC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["MIDARMC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Mid-Arm Circum</td><td>  <b> " +
                                                        DT.Rows[0]["MIDARMC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["MIDARMC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Mid-Arm Circum</td><td>  <b> " +
                                                       DT.Rows[0]["MIDARMC"] + " cm </b></td></tr>" : ""));

                                                    }

                                                }

                                            }

                                            // Head and neck circumference comes from HEADNECKC
                                            // with the HEADNECKC_PANIC limits and is shown in cm.
                                            if (mytable.Columns.Contains("HEADNECKC"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("HEADNECKC>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("HEADNECKC>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["HEADNECKC"]) && Conversion.Val(DT.Rows[0]["HEADNECKC"]) > 0 && Conversion.Val(DT.Rows[0]["HEADNECKC_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["HEADNECKC_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["HEADNECKC"]) < Conversion.Val(DT.Rows[0]["HEADNECKC_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["HEADNECKC"]) > Conversion.Val(DT.Rows[0]["HEADNECKC_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEADNECKC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Neck Circum</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["HEADNECKC"] + " cm </b></td></tr>" : ""));

                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["HEADNECKC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Neck Circum</td><td>  <b> " +
                                                        DT.Rows[0]["HEADNECKC"] + " cm </b></td></tr>" : ""));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["HEADNECKC"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Head Neck Circum</td><td>  <b> " +
                                                        DT.Rows[0]["HEADNECKC"] + " cm </b></td></tr>" : ""));
                                                    }



                                                }

                                            }

                                            // SpO2 is shown with a subscript 2 in its label and a
                                            // percent sign after the value.
                                            if (mytable.Columns.Contains("SPO2"))
                                            {
                                                DT.Clear();
                                                DT.Reset();

                                                if (mytable.Select("SPO2>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("SPO2>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["SPO2"]) && Conversion.Val(DT.Rows[0]["SPO2"]) > 0 && Conversion.Val(DT.Rows[0]["SPO2_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["SPO2_PANIC_MAX"]) > 0)
                                                    {
                                                        // For example, an SpO2 of 88 with limits 92 and 100
                                                        // lies below the minimum and shows in red.
                                                        if ((Conversion.Val(DT.Rows[0]["SPO2"]) < Conversion.Val(DT.Rows[0]["SPO2_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["SPO2"]) > Conversion.Val(DT.Rows[0]["SPO2_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["SPO2"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>SpO<sub>2</sub></td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["SPO2"] + "  % </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["SPO2"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>SpO<sub>2</sub></td><td>  <b> " +
                                                        DT.Rows[0]["SPO2"] + "  % </b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["SPO2"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>SpO<sub>2</sub></td><td>  <b> " +
                                                        DT.Rows[0]["SPO2"] + "  % </b></td></tr>" : ""));

                                                    }

                                                }

                                            }

                                            // CRT is shown in seconds from the newest row with a
                                            // positive CRT.
                                            if (mytable.Columns.Contains("CRT"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("CRT>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("CRT>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["CRT"]) && Conversion.Val(DT.Rows[0]["CRT"]) > 0 && Conversion.Val(DT.Rows[0]["CRT_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["CRT_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["CRT"]) < Conversion.Val(DT.Rows[0]["CRT_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["CRT"]) > Conversion.Val(DT.Rows[0]["CRT_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["CRT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>CRT</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["CRT"] + " sec </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["CRT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>CRT</td><td>  <b> " +
                                                        DT.Rows[0]["CRT"] + " sec </b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["CRT"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>CRT</td><td>  <b> " +
                                                        DT.Rows[0]["CRT"] + " sec </b></td></tr>" : ""));
                                                    }


                                                }

                                            }

                                            // Blood glucose reads the value from BGLEVEL and its
                                            // limits from the BLOODGLUCOSE_PANIC columns, and is
                                            // shown in mg/dl under the label BG Level.
                                            if (mytable.Columns.Contains("BGLEVEL"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                if (mytable.Select("BGLEVEL>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("BGLEVEL>0", "ENT_DATE desc").CopyToDataTable();
                                                    // Both BLOODGLUCOSE limit names must be present in
                                                    // the projection; the BLOOD_GLUCOSE mapping is what
                                                    // brings them in.
                                                    if (!Information.IsDBNull(DT.Rows[0]["BGLEVEL"]) && Conversion.Val(DT.Rows[0]["BGLEVEL"]) > 0 && Conversion.Val(DT.Rows[0]["BLOODGLUCOSE_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["BLOODGLUCOSE_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["BGLEVEL"]) < Conversion.Val(DT.Rows[0]["BLOODGLUCOSE_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["BGLEVEL"]) > Conversion.Val(DT.Rows[0]["BLOODGLUCOSE_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["BGLEVEL"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>BG Level</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["BGLEVEL"] + " mg/dl </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["BGLEVEL"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>BG Level</td><td>  <b> " +
                                                        DT.Rows[0]["BGLEVEL"] + " mg/dl </b></td></tr>" : ""));
                                                        }

                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["BGLEVEL"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>BG Level</td><td>  <b> " +
                                                        DT.Rows[0]["BGLEVEL"] + " mg/dl </b></td></tr>" : ""));
                                                    }

                                                }

                                            }

                                            // Pain score is shown without a unit, from the newest
                                            // row with a positive PAINSCORE.
                                            if (mytable.Columns.Contains("PAINSCORE"))
                                            {
                                                DT.Clear();
                                                DT.Reset();
                                                // A pain score of 0 never passes the positive-value
                                                // selection, so a recorded zero shows no pain score
                                                // row at all.
                                                if (mytable.Select("PAINSCORE>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("PAINSCORE>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["PAINSCORE"]) && Conversion.Val(DT.Rows[0]["PAINSCORE"]) > 0 && Conversion.Val(DT.Rows[0]["PAINSCORE_PANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["PAINSCORE_PANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["PAINSCORE"]) < Conversion.Val(DT.Rows[0]["PAINSCORE_PANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["PAINSCORE"]) > Conversion.Val(DT.Rows[0]["PAINSCORE_PANIC_MAX"])))
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["PAINSCORE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pain Score</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["PAINSCORE"] + " </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["PAINSCORE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pain Score</td><td>  <b> " +
                                                        DT.Rows[0]["PAINSCORE"] + " </b></td></tr>" : ""));
                                                        }


                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["PAINSCORE"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>Pain Score</td><td>  <b> " +
                                                        DT.Rows[0]["PAINSCORE"] + " </b></td></tr>" : ""));
                                                    }

                                                }

                                            }

                                            // EWS is the last block and reads its limits from
                                            // VNN_EWSPANIC_MIN and VNN_EWSPANIC_MAX. Like the
                                            // other blocks, it skips a score of 0 because the
                                            // selection keeps only positive values.
                                            if (mytable.Columns.Contains("EWS"))
                                            {
                                                DT.Clear();
                                                DT.Reset();

                                                if (mytable.Select("EWS>0", "ENT_DATE desc").Length > 0)
                                                {
                                                    DT = mytable.Select("EWS>0", "ENT_DATE desc").CopyToDataTable();
                                                    if (!Information.IsDBNull(DT.Rows[0]["EWS"]) && Conversion.Val(DT.Rows[0]["EWS"]) > 0 && Conversion.Val(DT.Rows[0]["VNN_EWSPANIC_MIN"]) > 0 && Conversion.Val(DT.Rows[0]["VNN_EWSPANIC_MAX"]) > 0)
                                                    {
                                                        if ((Conversion.Val(DT.Rows[0]["EWS"]) < Conversion.Val(DT.Rows[0]["VNN_EWSPANIC_MIN"])) | (Conversion.Val(DT.Rows[0]["EWS"]) > Conversion.Val(DT.Rows[0]["VNN_EWSPANIC_MAX"])))
                                                        {
                                                            // The value is followed by an empty superscript
                                                            // element, and it is coloured when the score lies
                                                            // strictly outside the two limits.
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["EWS"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>EWS</td><td style='color:red'>  <b> " +
                                                        DT.Rows[0]["EWS"] + " <sup></sup> </b></td></tr>" : ""));
                                                        }
                                                        else
                                                        {
                                                            sbData.Append((Conversion.Val(DT.Rows[0]["EWS"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>EWS</td><td>  <b> " +
                                                        DT.Rows[0]["EWS"] + " <sup></sup> </b></td></tr>" : ""));
                                                        }


                                                    }
                                                    else
                                                    {
                                                        sbData.Append((Conversion.Val(DT.Rows[0]["EWS"]) != 0 ? "<tr><td colspan='2'> " + objBLL.GetDateString(Convert.ToDateTime(DT.Rows[0]["ENT_DATE"]), "dd/MM/yyyy hh:mm:ss tt") + "</td></tr><tr><td>EWS</td><td>  <b> " +
                                                        DT.Rows[0]["EWS"] + " <sup></sup> </b></td></tr>" : ""));
                                                    }


                                                }

                                            }



                                        }
                                        else
                                        {
                                            // Reached when the sorted copy has no rows. It writes
                                            // the same centred message row used by the other empty
                                            // cases.
                                            sbData.Append("<tr><td class='TableData' colspan='3' style='text-align: center;'>" + ("No vital signs found.") + "</td></tr>");
                                        }


                                    }
                                    else
                                    {
                                        // Reached when the empty-filter selection of the
                                        // projection returns no rows.
                                        sbData.Append("<tr><td class='TableData' colspan='3' style='text-align: center;'>" + ("No vital signs found.") + "</td></tr>");
                                    }
                                }
                                else
                                {
                                    // Reached when the projection onto the marked columns has no
                                    // rows.
                                    sbData.Append("<tr><td class='TableData' colspan='3' style='text-align: center;'>" + ("No vital signs found.") + "</td></tr>");
                                }
                            }
                        }
                        else
                        {
                            // Reached when every retrieved row has all its vitals at zero, so no
                            // row passes the nonzero filter.
                            sbData.Append("<tr><td class='TableData' colspan='3' style='text-align: center;'>" + ("No vital signs found.") + "</td></tr>");
                        }
                    }
                    else
                    {
                        // Reached when the vitals retrieval returns no rows for this patient.
                        sbData.Append("<tr><td class='TableData' colspan='3' style='text-align: center;'>" + ("No vital signs found.") + "</td></tr>");
                    }
                }
                else
                {
                    // Shown instead of patient data when no vitals are marked for display, in a
                    // smaller 11px font.
                    sbData.Append("<tr><td class='TableData' colspan='3' style='font-size: 11px;text-align: center;'>" + ("Mark vital signs in parameter settings page.") + "</td></tr>");
                }


            }
            // Closing tags are appended on every path that reaches this point. With an empty pt_no
            // the output is just these two tags.
            sbData.Append("</table>");
            sbData.Append("</div>");
            // The whole panel is written in one assignment at the end. An exception anywhere above
            // skips this line, so the previous content of divVtlslists stays.
            divVtlslists.InnerHtml = sbData.ToString();
        }
        catch (Exception exp)
        {
            // The exception is handled here and not rethrown, so the page goes on rendering after
            // a failure.
            var objGenFunction = new GenFunction();
            // The log text combines the current method name, the exception message and the raw URL
            // of the current request, so the entry identifies both the method and the request.
            string logMessage = string.Concat(new string[] { "Method : ", (System.Reflection.MethodBase.GetCurrentMethod().Name), " , Exception: ", exp.Message, " Exception Path : ", System.Web.HttpContext.Current.Request.RawUrl });
            // Writes the message together with the exception object to the log through
            // GenFunction.AddToLogFile, passing two empty strings as the remaining arguments.
            objGenFunction.AddToLogFile(logMessage, exp, "", "");
            // Forces a false result even if the heading had already been set and the flag turned
            // true before the exception.
            blnRecordFound = false;
        }
        // True only when the sorted projection had rows and no exception followed.
        return blnRecordFound;
    }
}
