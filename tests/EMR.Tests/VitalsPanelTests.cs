/*
 * Tests the consultation page's vitals panel end to end. Each test writes its doctor's marks and
 * patient's records with direct SQL, requests the page over HTTP and checks fragments of the
 * returned HTML. xUnit builds a new instance for every test, so the constructor resets the
 * temperature unit to C and the panic limits before each one. All tests share one database, and
 * most use their own doctor and patient codes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Npgsql;
using Xunit;

// Requests Emr_opconsult.aspx from the site that start.sh serves, on rows each test puts into its database.
public class VitalsPanelTests
{
    const string Page = "http://127.0.0.1:8080/Emr_opconsult.aspx";
    const string Database = "Host=localhost;Database=emr;Username=emr;Password=emr";
    static readonly HttpClient Http = new HttpClient();

    public VitalsPanelTests()
    {
        // These are the ranges the panic test relies on: temperature 35–38, pulse 60–100, systolic
        // 90–140 and diastolic 60–90.
        Sql("UPDATE hospital_settings SET default_unit_of_temp = 'C'; UPDATE vital_panic_limits SET temp_panic_min = 35, temp_panic_max = 38, " +
            "pulse_panic_min = 60, pulse_panic_max = 100, sbp_panic_min = 90, sbp_panic_max = 140, dbp_panic_min = 60, dbp_panic_max = 90");
    }

    static void Sql(string sql)
    {
        using var connection = new NpgsqlConnection(Database);
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    // The doctor marks temperature, pulse and blood pressure; the patient's records replace any earlier ones.
    static void Given(string doCode, string ptNo, params string[] records)
    {
        // The codes are interpolated into the SQL text, so they must contain no quotes. Deleting
        // first lets a test run again on the same codes.
        Sql($"DELETE FROM doctor_vitals_config WHERE dvc_docode = '{doCode}'; DELETE FROM op_vitals WHERE pt_no = '{ptNo}'; " +
            $"INSERT INTO doctor_vitals_config VALUES ('{doCode}', 'OPN_TEMPRATURE'), ('{doCode}', 'OPN_PULSE'), ('{doCode}', 'OPN_SBP'), ('{doCode}', 'OPN_DBP')");
        foreach (var record in records)
            Sql($"INSERT INTO op_vitals (pt_no, ent_date, temperature, pulse, sbp, dbp, weight) VALUES ('{ptNo}', {record})");
    }

    /// <summary>
    /// The query is appended as given, so its values must already be URL-safe. .Result blocks until
    /// the page arrives.
    /// </summary>
    static string Panel(string query) => Http.GetStringAsync(Page + "?" + query).Result;

    [Fact]
    public void ShowsEachMarkedVitalsLatestValueUnderItsRecordsDate()
    {
        // The later record has zero pulse and zero blood pressure. The assertions expect those
        // zeros to be skipped, so pulse and blood pressure show the 1 December values, while
        // temperature shows 37.2 from 10 December.
        Given("DJOB", "PJOB", "'2026-12-01 08:30:00', 36.8, 72, 120, 80, 60", "'2026-12-10 14:05:09', 37.2, 0, 0, 0, 70");

        var html = Panel("pt_no=PJOB&VisitDate=14/12/2026&DoCode=DJOB");

        Assert.Contains("<div id=\"divVHeading\">Vital Signs</div>", html);
        // The time 14:05:09 is expected as 02:05:09 PM, under a dd/MM/yyyy date.
        Assert.Contains("10/12/2026 02:05:09 PM</td></tr><tr><td>Temperature</td><td> <b> 37.2<sup> O</sup> C</b>", html);
        Assert.Contains("01/12/2026 08:30:00 AM</td></tr><tr><td>Pulse</td><td>  <b> 72 /min </b>", html);
        Assert.Contains("01/12/2026 08:30:00 AM</td></tr><tr><td>Blood Pressure</td><td>  <b> 120 / 80 mm Hg </b>", html);
        // 36.8 is the older temperature, and only the latest one is shown. Weight is never marked,
        // so it must not appear.
        Assert.DoesNotContain("36.8", html);
        Assert.DoesNotContain("Weight", html);

        // Blood pressure marked by its systolic value alone still shows both values.
        Sql("DELETE FROM doctor_vitals_config WHERE dvc_docode = 'DJOB' AND dvc_vitalname = 'OPN_DBP'");
        Assert.Contains("<td>Blood Pressure</td><td>  <b> 120 / 80 mm Hg </b>", Panel("pt_no=PJOB&VisitDate=14/12/2026&DoCode=DJOB"));
    }

    [Fact]
    public void ShowsValuesOutsideTheirPanicLimitsInRed()
    {
        // A temperature of 39.5 is above the maximum of 38, and a diastolic of 95 is above 90.
        // Pulse 72 is inside 60–100, and systolic 120 is inside 90–140.
        Given("DPANIC", "PPANIC", "'2026-12-12 09:00:00', 39.5, 72, 120, 95, 0");

        var html = Panel("pt_no=PPANIC&VisitDate=14/12/2026&DoCode=DPANIC");

        Assert.Contains("<td>Temperature</td><td style='color:red;'>", html);
        Assert.Contains("<td>Pulse</td><td>  <b> 72 /min", html);
        Assert.Contains("<td>Blood Pressure</td><td style='color:red'>  <b> 120 / 95 mm Hg", html);
    }

    [Fact]
    public void SaysWhatIsMissingWhenNoVitalIsMarkedOrRecorded()
    {
        Given("DEMPTY", "PEMPTY");
        // DNONE has no marks, so it gets the settings message. DEMPTY has marks but no records, so
        // it gets "No vital signs found."
        Sql("DELETE FROM doctor_vitals_config WHERE dvc_docode = 'DNONE'");

        Assert.Contains("Mark vital signs in parameter settings page.", Panel("pt_no=PEMPTY&VisitDate=14/12/2026&DoCode=DNONE"));
        Assert.Contains("No vital signs found.", Panel("pt_no=PEMPTY&VisitDate=14/12/2026&DoCode=DEMPTY"));
    }

    [Fact]
    public void LogsAnInvalidVisitDateAndLeavesThePanelEmpty()
    {
        // From the bin/Debug/framework output folder, five levels up is the repository root.
        var log = Path.Combine(AppContext.BaseDirectory, "../../../../../src/App_Data/Logs/ErrorLog.txt");
        // The log builds up across runs, so the test compares counts before and after the request
        // instead of checking that the log exists.
        int Logged() => File.Exists(log) ? File.ReadLines(log).Count(line => line.Contains("Invalid Visit Date")) : 0;
        int before = Logged();

        // Unlike the dd/MM/yyyy dates in the other tests, this yyyy-MM-dd date is expected to be
        // rejected: the panel stays empty and a log entry is added.
        var html = Panel("pt_no=PJOB&VisitDate=2026-12-14&DoCode=DJOB");

        Assert.Contains("<div id=\"divVtlslists\"></div>", html);
        Assert.True(Logged() > before);
    }
}
