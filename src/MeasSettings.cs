/*
 * Keeps the user's last measurement settings as typed properties over the .NET
 * application-settings store, reached through the one shared Default instance. Each property reads
 * and writes the base class indexer under its own name: the getter unboxes the stored object to
 * the declared type, and the setter boxes the value back. Until a saved per-user value exists,
 * each property returns its DefaultSettingValue string converted to the property's type, so
 * "False" becomes false and "3000" becomes decimal 3000.
 */
using System.Configuration;

namespace BeamProfiler
{
    /// <summary>
    /// 測定設定 (前回値). 終了時に保存し, 起動時に読み込む
    /// </summary>
    public sealed class MeasSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the settings object so that its indexer can be called from more than
        /// one thread; the instance is built once, when the type is first used.
        /// </summary>
        private static MeasSettings defaultInstance = (MeasSettings)Synchronized(new MeasSettings());

        public static MeasSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope lets a new value be assigned and saved per user, whereas application-scoped
        /// settings are read-only through their properties.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1000")]
        public int CamExpos
        {
            // The key string must match the property name exactly, because the base class
            // registers each setting under its property name; a mismatch fails only at run time,
            // not at compile time.
            get { return (int)this["CamExpos"]; }
            // Assigning raises the base class's SettingChanging and PropertyChanged events;
            // nothing is written to storage until Save is called on this instance.
            set { this["CamExpos"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int CamGain
        {
            get { return (int)this["CamGain"]; }
            set { this["CamGain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int FAverageNum
        {
            get { return (int)this["FAverageNum"]; }
            set { this["FAverageNum"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AngleBeamWidth
        {
            get { return (int)this["AngleBeamWidth"]; }
            set { this["AngleBeamWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int AngleUnit
        {
            get { return (int)this["AngleUnit"]; }
            set { this["AngleUnit"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AngleMeasType
        {
            get { return (int)this["AngleMeasType"]; }
            set { this["AngleMeasType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Flg_AutoGain
        {
            get { return (bool)this["Flg_AutoGain"]; }
            set { this["Flg_AutoGain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Flg_xyUser
        {
            get { return (bool)this["Flg_xyUser"]; }
            set { this["Flg_xyUser"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Flg_Aperture
        {
            get { return (bool)this["Flg_Aperture"]; }
            set { this["Flg_Aperture"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Flg_fAverage
        {
            get { return (bool)this["Flg_fAverage"]; }
            set { this["Flg_fAverage"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public decimal Aper_X
        {
            // The stored object is a boxed decimal, so it must be unboxed as decimal; casting it
            // straight to int or double would throw InvalidCastException.
            get { return (decimal)this["Aper_X"]; }
            set { this["Aper_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public decimal Aper_Y
        {
            get { return (decimal)this["Aper_Y"]; }
            set { this["Aper_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3000")]
        public decimal Aper_R
        {
            get { return (decimal)this["Aper_R"]; }
            set { this["Aper_R"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Magni
        {
            get { return (double)this["Magni"]; }
            set { this["Magni"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("86.5")]
        public double PE_Rate
        {
            // The defaults of PE_Rate and Peak_Rate add up to 100 (86.5 + 13.5), and EPSA_Rate
            // shares PE_Rate's 86.5.
            get { return (double)this["PE_Rate"]; }
            set { this["PE_Rate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("13.5")]
        public double Peak_Rate
        {
            get { return (double)this["Peak_Rate"]; }
            set { this["Peak_Rate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("86.5")]
        public double EPSA_Rate
        {
            get { return (double)this["EPSA_Rate"]; }
            set { this["EPSA_Rate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public double AngleDist
        {
            get { return (double)this["AngleDist"]; }
            set { this["AngleDist"] = value; }
        }
    }
}
