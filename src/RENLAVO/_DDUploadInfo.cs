using UnityEngine;
using System.Text;

namespace RENLAVO
{
    internal class _DDUploadInfo
    {
        /// <summary>
        /// Member names are appended as text and become the query keys, so renaming one changes
        /// what the server receives.
        /// </summary>
        public enum ParamName
        {
            appid,
            appname,
            appversion,
            localtime,
            timezone,
            language,
            platform,
            unityversion,
            screen,
            appnum,
            deviceid,
            keepsecond,
            cputype,
            gputype,
            cpumemorysize,
            gpumemorysize,
            deviceinfo,
            osname,
            shaderlevel,
            twocountry,
            twolanguage,
        }

        public _DDUploadInfo()
        {
        }
        public static string GetAppID()
        {
            return Application.identifier;
        }
        public static string GetAppName()
        {
            return Application.productName;
        }

        /// <summary>
        /// Offset from UTC in minutes, taken from the gap between a local and a UTC clock read;
        /// rounding absorbs the small time between the two reads. Example: UTC+8 gives 480, and
        /// UTC+5:30 gives 330.
        /// </summary>
        public static int GetLocalTimeZoneMinute()
        {
            System.DateTime local = System.DateTime.Now;
            System.DateTime zero = System.DateTime.UtcNow;

            return (int)System.Math.Round((local - zero).TotalMinutes);
        }

        /// <summary>
        /// Formatted by DDDateTool from its own current time.
        /// </summary>
        public static string GetLocalTime()
        {
            return DDDateTool.ToStringDateTime(DDDateTool.Now);
        }

        public static string GetLanguage()
        {
            return Application.systemLanguage.ToString();
        }
        /// <summary>
        /// A fixed value reported on every device.
        /// </summary>
        public static string GetPlatform()
        {
            return "android";
        }
        public static string GetUnityVersion()
        {
            return Application.unityVersion;
        }

        public static string GetAppVersion()
        {
            return Application.version;
        }

        public static string GetScreenCurrentResolution()
        {
            return Screen.currentResolution.ToString();
        }
        /// <summary>
        /// Unity's per-device identifier, sent with each request.
        /// </summary>
        public static string GetDeviceID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
        /// <summary>
        /// Processor name and core count joined with " * ".
        /// </summary>
        public static string GetCpuType()
        {
            return SystemInfo.processorType + " * " + SystemInfo.processorCount;
        }
        /// <summary>
        /// Unity reports the processor frequency in MHz.
        /// </summary>
        public static string GetCpuSpeedInfo()
        {
            return SystemInfo.processorFrequency.ToString();
        }
        /// <summary>
        /// Device name, vendor and graphics API joined with separators.
        /// </summary>
        public static string GetGpuType()
        {
            return SystemInfo.graphicsDeviceName + " * " + SystemInfo.graphicsDeviceVendor + " *  * " + SystemInfo.graphicsDeviceType;
        }
        /// <summary>
        /// Unity reports graphics memory in megabytes.
        /// </summary>
        public static string GetGpuMemorySize()
        {
            return SystemInfo.graphicsMemorySize.ToString();
        }
        /// <summary>
        /// Unity reports system memory in megabytes.
        /// </summary>
        public static string GetCpuMemorySize()
        {
            return SystemInfo.systemMemorySize.ToString();
        }
        /// <summary>
        /// Model, device type and device name joined with " * ".
        /// </summary>
        public static string GetDeviceInfo()
        {
            return SystemInfo.deviceModel + " * " + SystemInfo.deviceType + " * " + SystemInfo.deviceName;
        }
        public static string GetOSName()
        {
            return SystemInfo.operatingSystem;
        }
        public static string GetShaderLevel()
        {
            return SystemInfo.graphicsShaderLevel.ToString();
        }
        /// <summary>
        /// Falls back to n/a when the region code is empty or reading it throws.
        /// </summary>
        public static string GetTwoLetterCountry()
        {
            try
            {
                string val = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
                if( string.IsNullOrEmpty(val) ) return "n/a";
                return val;
            }
            catch( System.Exception )
            {
                return "n/a";
            }
        }
        /// <summary>
        /// Falls back to n/a when the language code is empty or reading it throws.
        /// </summary>
        public static string GetTwoLetterLanguage()
        {
            try
            {
                string val = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                if( string.IsNullOrEmpty(val) ) return "n/a";
                return val;
            }
            catch( System.Exception )
            {
                return "n/a";
            }
        }

        /// <summary>
        /// Builds key=value pairs in a fixed order, each followed by &amp;. The final Remove drops
        /// the trailing &amp;. Its argument is evaluated only after every Append has run, so
        /// sb.Length is the full length at that point. The result looks like
        /// appid=...&amp;appname=... with no &amp; at the end.
        /// </summary>
        public static string GetUploadUrlParams()
        {
            StringBuilder sb = new StringBuilder();
            return sb
                .Append(ParamName.appid).Append('=').Append(WWW.EscapeURL(GetAppID())).Append("&")
                .Append(ParamName.appname).Append('=').Append(WWW.EscapeURL(GetAppName())).Append("&")
                .Append(ParamName.appversion).Append('=').Append(WWW.EscapeURL(GetAppVersion())).Append("&")
                .Append(ParamName.localtime).Append('=').Append(WWW.EscapeURL(GetLocalTime())).Append("&")
                .Append(ParamName.timezone).Append('=').Append(WWW.EscapeURL(GetLocalTimeZoneMinute().ToString())).Append("&")
                .Append(ParamName.language).Append('=').Append(WWW.EscapeURL(GetLanguage())).Append("&")
                .Append(ParamName.platform).Append('=').Append(WWW.EscapeURL(GetPlatform())).Append("&")
                .Append(ParamName.unityversion).Append('=').Append(WWW.EscapeURL(GetUnityVersion())).Append("&")
                .Append(ParamName.screen).Append('=').Append(WWW.EscapeURL(GetScreenCurrentResolution())).Append("&")
                .Append(ParamName.appnum).Append('=').Append(WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append("&")
                .Append(ParamName.deviceid).Append('=').Append(WWW.EscapeURL(GetDeviceID())).Append("&")
                .Append(ParamName.cputype).Append('=').Append(WWW.EscapeURL(GetCpuType())).Append("&")
                .Append(ParamName.gputype).Append('=').Append(WWW.EscapeURL(GetGpuType())).Append("&")
                .Append(ParamName.cpumemorysize).Append('=').Append(WWW.EscapeURL(GetCpuMemorySize())).Append("&")
                .Append(ParamName.gpumemorysize).Append('=').Append(WWW.EscapeURL(GetGpuMemorySize())).Append("&")
                .Append(ParamName.deviceinfo).Append('=').Append(WWW.EscapeURL(GetDeviceInfo())).Append("&")
                .Append(ParamName.osname).Append('=').Append(WWW.EscapeURL(GetOSName())).Append("&")
                .Append(ParamName.shaderlevel).Append('=').Append(WWW.EscapeURL(GetShaderLevel())).Append("&")
                .Append(ParamName.twocountry).Append('=').Append(WWW.EscapeURL(GetTwoLetterCountry())).Append("&")
                .Append(ParamName.twolanguage).Append('=').Append(WWW.EscapeURL(GetTwoLetterLanguage())).Append("&")
                .Remove(sb.Length - 1, 1)
                .ToString();
        }

        /// <summary>
        /// Same pairs and order as GetUploadUrlParams, with keepsecond inserted after deviceid; the
        /// seconds are written with float ToString and then escaped.
        /// </summary>
        public static string GetResumeUrlParams(float aKeeepSeconds)
        {
            StringBuilder sb = new StringBuilder();
            return sb
                .Append(ParamName.appid).Append('=').Append(WWW.EscapeURL(GetAppID())).Append("&")
                .Append(ParamName.appname).Append('=').Append(WWW.EscapeURL(GetAppName())).Append("&")
                .Append(ParamName.appversion).Append('=').Append(WWW.EscapeURL(GetAppVersion())).Append("&")
                .Append(ParamName.localtime).Append('=').Append(WWW.EscapeURL(GetLocalTime())).Append("&")
                .Append(ParamName.timezone).Append('=').Append(WWW.EscapeURL(GetLocalTimeZoneMinute().ToString())).Append("&")
                .Append(ParamName.language).Append('=').Append(WWW.EscapeURL(GetLanguage())).Append("&")
                .Append(ParamName.platform).Append('=').Append(WWW.EscapeURL(GetPlatform())).Append("&")
                .Append(ParamName.unityversion).Append('=').Append(WWW.EscapeURL(GetUnityVersion())).Append("&")
                .Append(ParamName.screen).Append('=').Append(WWW.EscapeURL(GetScreenCurrentResolution())).Append("&")
                .Append(ParamName.appnum).Append('=').Append(WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append("&")
                .Append(ParamName.deviceid).Append('=').Append(WWW.EscapeURL(GetDeviceID())).Append("&")
                .Append(ParamName.keepsecond).Append('=').Append(WWW.EscapeURL(aKeeepSeconds.ToString())).Append("&")
                .Append(ParamName.cputype).Append('=').Append(WWW.EscapeURL(GetCpuType())).Append("&")
                .Append(ParamName.gputype).Append('=').Append(WWW.EscapeURL(GetGpuType())).Append("&")
                .Append(ParamName.cpumemorysize).Append('=').Append(WWW.EscapeURL(GetCpuMemorySize())).Append("&")
                .Append(ParamName.gpumemorysize).Append('=').Append(WWW.EscapeURL(GetGpuMemorySize())).Append("&")
                .Append(ParamName.deviceinfo).Append('=').Append(WWW.EscapeURL(GetDeviceInfo())).Append("&")
                .Append(ParamName.osname).Append('=').Append(WWW.EscapeURL(GetOSName())).Append("&")
                .Append(ParamName.shaderlevel).Append('=').Append(WWW.EscapeURL(GetShaderLevel())).Append("&")
                .Append(ParamName.twocountry).Append('=').Append(WWW.EscapeURL(GetTwoLetterCountry())).Append("&")
                .Append(ParamName.twolanguage).Append('=').Append(WWW.EscapeURL(GetTwoLetterLanguage())).Append("&")
                .Remove(sb.Length - 1, 1)
                .ToString();
        }
    }
}
