namespace Pridevex.ZCmdClass
{
    /// <summary>
    /// Firmware update meta data ids (0x7A). The request report and the status report carry a
    /// status byte that is read through the same enum: 0x00 invalid combination (or unable to
    /// receive without checksum error), 0xFF valid combination (or successfully stored), and
    /// FIRMWARE_MD_GET (0x01) for requires authentication (or unable to receive).
    /// </summary>
    public class cmdFirmwareMetaData
    {
        public const byte FIRMWARE_UPDATE_MD_VERSION = 0x01;
        public enum cmds : int
        {
            FIRMWARE_MD_GET                                        = 0x01,
            FIRMWARE_MD_REPORT                                     = 0x02,
            FIRMWARE_UPDATE_MD_REQUEST_GET                         = 0x03,
            FIRMWARE_UPDATE_MD_REQUEST_REPORT                      = 0x04,
            FIRMWARE_UPDATE_MD_GET                                 = 0x05,
            FIRMWARE_UPDATE_MD_REPORT                              = 0x06,
            FIRMWARE_UPDATE_MD_STATUS_REPORT                       = 0x07,
            FIRMWARE_UPDATE_MD_REQUEST_REPORT_INVALID_COMBINATION  = 0x00,
            FIRMWARE_UPDATE_MD_REQUEST_REPORT_VALID_COMBINATION    = 0xFF
        };
    }
}
