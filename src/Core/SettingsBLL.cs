/*
 * Reads the default temperature unit from the first row of hospital_settings; Rows[0] throws when
 * that table is empty.
 */
using Cylaza.Sysatro.CAS.Domain;

namespace Cylaza.Sysatro.CAS.Core
{
    public class SettingsBLL
    {
        public HospitalSettingsDto GetHospitalSettings()
        {
            var row = ClassDbFunctions.GetDataTable("SELECT default_unit_of_temp FROM hospital_settings").Rows[0];
            return new HospitalSettingsDto { DefaultUnitOfTemp = row["default_unit_of_temp"].ToString() };
        }
    }
}
