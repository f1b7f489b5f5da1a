/*
 * Defines a serializable error record, pairing a numeric code with a text, and a uint enumeration
 * of the codes it can carry. Every code has the top byte 0xCF. The next hex digits pick an area,
 * and the low three digits pick an item within it, with 000 used for each area's generic entry.
 * Service areas sit under 0xCF00 and user-interface areas under 0xCF10.
 */
using System.Runtime.Serialization;

namespace Ixledor
{
    /// <summary>
    /// DataContract serialization includes only the members marked DataMember, so both public
    /// fields below are serialized with the object.
    /// </summary>
    [DataContract]
    public class Errors
    {
        /// <summary>
        /// This field has the same unsigned type as ErrorNumbers, so an enum value is stored here
        /// with a cast and read back the same way. The field does not limit itself to defined
        /// values.
        /// </summary>
        [DataMember]
        public uint errorCode;

        /// <summary>
        /// Free text stored alongside the code. Nothing here ties it to the code's value or rules
        /// out null.
        /// </summary>
        [DataMember]
        public string errorText;
    }

    /// <summary>
    /// The unsigned base type is needed because every value here is at least 0xCF000000. That is
    /// above int.MaxValue, so these values would not compile in an int-based enum.
    /// </summary>
    public enum ErrorNumbers : uint
    {
        /// <summary>
        /// Example of the layout: 0xCF001004 splits into 0xCF, area 001 (the hosted-network group)
        /// and item 004. New entries keep to their group's area digits so that codes stay unique.
        /// </summary>
        SERVICE_DUALSERVER_GENERIC      = 0xCF000000,
        SERVICE_DUALSERVER_STARTING     = 0xCF000001,
        SERVICE_DUALSERVER_STOPPING     = 0xCF000002,

        SERVICE_HOSTEDNETWORK_GENERIC   = 0xCF001000,
        SERVICE_HOSTEDNETWORK_WLANAUTO     = 0xCF001001,
        SERVICE_HOSTEDNETWORK_POWERSTATE   = 0xCF001002,
        SERVICE_HOSTEDNETWORK_SETSETTINGS      = 0xCF001003,
        SERVICE_HOSTEDNETWORK_SETSECURITY     = 0xCF001004,
        SERVICE_HOSTEDNETWORK_RESTART    = 0xCF001005,
        SERVICE_HOSTEDNETWORK_START     = 0xCF001006,
        SERVICE_HOSTEDNETWORK_STOP = 0xCF001007,
        SERVICE_HOSTEDNETWORK_HANG  = 0xCF001008,
        SERVICE_HOSTEDNETWORK_KB2496820 = 0xCF001009,
        SERVICE_HOSTEDNETWORK_FAIL = 0xCF00100A,

        SERVICE_CONFIG_GENERIC          = 0xCF002000,
        SERVICE_CONFIG_INVALID_SSID     = 0xCF002001,
        SERVICE_CONFIG_INVALID_PASS     = 0xCF002002,
        SERVICE_CONFIG_NO_AP_INTERFACE  = 0xCF002003,
        SERVICE_CONFIG_INTERFACE_NOT_FOUND  = 0xCF002004,
        

        SERVICE_ADHOC_GENERIC           = 0xCF003000,
        SERVICE_ADHOC_START             = 0xCF003001,
        SERVICE_ADHOC_STOP              = 0xCF003002,

        SERVICE_FIREWALL_GENERIC        = 0xCF004000,
        SERVICE_FIREWALL_ICS_START      = 0xCF004001,
        SERVICE_FIREWALL_ICS_STOP       = 0xCF004002,
        SERVICE_FIREWALL_CUSTOM_START   = 0xCF004003,
        SERVICE_FIREWALL_CUSTOM_STOP    = 0xCF004004,

        SERVICE_IP_GENERIC              = 0xCF005000,
        SERVICE_IP_SET                  = 0xCF005001,
        SERVICE_IP_UNSET                = 0xCF005002,
        SERVICE_IP_NO_AVAILABLE_IP      = 0xCF005003,
        SERVICE_IP_ADAPTER_NOT_FOUND    = 0xCF005004,

        SERVICE_WINPK_GENERIC           = 0xCF006000,
        SERVICE_WINPK_DRIVER_NOT_INSTALLED  = 0xCF006001,
        SERVICE_WINPK_START             = 0xCF006002,
        SERVICE_WINPK_STOP              = 0xCF006003,

        SERVICE_HOTSPOT_GENERIC         = 0xCF007000,
        SERVICE_HOTSPOT_START           = 0xCF007001,
        SERVICE_HOTSPOT_STOP            = 0xCF007002,
        SERVICE_HOTSPOT_RESTART         = 0xCF007003,


        /// <summary>
        /// The UI range starts here, where the fourth hex digit changes from 0 to 1. Areas then
        /// count up in hex, so 109 is followed by 10A, not 110.
        /// </summary>
        UI_CONFIG_GENERIC               = 0xCF100000,
        UI_CONFIG_PASS                  = 0xCF100001,
        UI_CONFIG_AP                    = 0xCF100002,
        UI_CONFIG_INET                  = 0xCF100003,
        UI_CONFIG_MODE                  = 0xCF100004,
        UI_CONFIG_SSID                  = 0xCF100005,

        UI_REPORT_GENERIC               = 0xCF101000,
        UI_REPORT_NAME                  = 0xCF101001,
        UI_REPORT_EMAIL                 = 0xCF101002,
        UI_REPORT_DESCRIPTION           = 0xCF101003,
        UI_REPORT_LAUNCH                = 0xCF101004,

        UI_SERVICE_GENERIC              = 0xCF102000,
        UI_SERVICE_NO_START             = 0xCF102001,
        UI_SERVICE_COMMUNICATION        = 0xCF102002,

        UI_CLONE_GENERIC                = 0xCF103000,
        UI_CLONE_NO_WIFI                = 0xCF103001,
        UI_CLONE_NO_AP_SUPPORT          = 0xCF103002,
        UI_CLONE_LAUNCH                 = 0xCF103003,

        UI_LICENSE_GENERIC              = 0xCF104000,

        UI_PEER_GENERIC                 = 0xCF105000,
        UI_PEER_REMOVE                  = 0xCF105001,
        UI_PEER_BLOCK                  = 0xCF105002,

        UI_STORE_GENERIC                = 0xCF106000,
        UI_STORE_LAUNCH                 = 0xCF106001,

        UI_SCANNIFY_GENERIC             = 0xCF107000,
        UI_SCANNIFY_SCAN                = 0xCF107001,

        UI_NEWS_GENERIC                 = 0xCF108000,
        UI_NEWS_LAUNCH                  = 0xCF108001,

        UI_GENERAL_GENERIC              = 0xCF109000,
        UI_GENERAL_INITIALIZE           = 0xCF109001,

        UI_HELP_GENERIC                 = 0xCF10A000,
        UI_HELP_LAUNCH                  = 0xCF10A001,
        UI_HELP_REMOTEASSISTANCE        = 0xCF10A002,
        UI_HELP_NETWORKADAPTERS         = 0xCF10A003,
        UI_HELP_CONFIGURATION           = 0xCF10A004,

        UI_UPDATE_GENERIC               = 0xCF10B000,
        UI_UPDATE_CHECK                 = 0xCF10B001,
        UI_UPDATE_DOWNLOAD              = 0xCF10B002,

        UI_LOG_GENERIC                  = 0xCF10C000,
        UI_LOG_LAUNCH                   = 0xCF10C001,
        UI_LOG_CREATE                   = 0xCF10C002,

        /// <summary>
        /// 10D is the last area in use, so a new UI area would take 10E, with its generic item at
        /// 000.
        /// </summary>
        UI_WPS_GENERIC                  = 0xCF10D000,
        UI_WPS_WCN_CREATE               = 0xCF10D001,

    }

}
