/*
 * Carries hospital-wide settings read by SettingsBLL.
 */
namespace Cylaza.Sysatro.CAS.Domain
{
    public class HospitalSettingsDto
    {
        // "F" or "C"
        public string DefaultUnitOfTemp { get; set; }
    }
}
