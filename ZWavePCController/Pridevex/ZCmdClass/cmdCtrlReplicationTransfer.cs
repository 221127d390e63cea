/*
 * Names the command ids of the CTRL_REPLICATION_TRANSFER command class and its version, with
 * class-level constants repeating each cmds member.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdCtrlReplicationTransfer.
  /// </summary>
  public class cmdCtrlReplicationTransfer
  {
    /// <summary>
    /// Current class version.
    /// </summary>
    public const byte CTRL_REPLICATION_TRANSFER_VERSION = 1;
    /// <summary>
    /// Commands for the CtrlReplicationTransfer class.
    /// </summary>
    public enum cmds : int
    {
      CTRL_REPLICATION_TRANSFER_SCENE			= 0x33,
      /// <summary>
      /// NAME_MAX_TXT_LEN is 0x0C, or 12. It sits in cmds beside the command ids but falls outside
      /// the 0x31 to 0x34 range that the four transfer commands use.
      /// </summary>
      CTRL_REPLICATION_NAME_MAX_TXT_LEN		= 0x0C,
      CTRL_REPLICATION_TRANSFER_GROUP_NAME	= 0x32,
      CTRL_REPLICATION_TRANSFER_SCENE_NAME	= 0x34,
      /// <summary>
      /// GROUP is 0x31, the lowest transfer id; GROUP_NAME 0x32, SCENE 0x33 and SCENE_NAME 0x34
      /// follow it.
      /// </summary>
      CTRL_REPLICATION_TRANSFER_GROUP			=	0x31,
    }

    // For backwards compatibility
    public const cmds CTRL_REPLICATION_TRANSFER_SCENE       = cmds.CTRL_REPLICATION_TRANSFER_SCENE;
    public const cmds CTRL_REPLICATION_NAME_MAX_TXT_LEN     = cmds.CTRL_REPLICATION_NAME_MAX_TXT_LEN;
    public const cmds CTRL_REPLICATION_TRANSFER_GROUP_NAME  = cmds.CTRL_REPLICATION_TRANSFER_GROUP_NAME;
    public const cmds CTRL_REPLICATION_TRANSFER_SCENE_NAME  = cmds.CTRL_REPLICATION_TRANSFER_SCENE_NAME;
    public const cmds CTRL_REPLICATION_TRANSFER_GROUP       = cmds.CTRL_REPLICATION_TRANSFER_GROUP;
  }
}
