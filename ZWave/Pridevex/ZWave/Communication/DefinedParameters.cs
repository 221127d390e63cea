namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// ControllerChangeMode - Defines for the enum param of the ControllerChange command.
	/// </summary>
	public enum ControllerChangeMode
	{
		Start	= 0x02,
		Stop	= 0x05,
		StopFailed	= 0x06
	}

	/// <summary>
	/// CreateNewPrimaryControllerMode - Defines for the enum param of the CreateNewPrimaryController command.
	/// </summary>
	public enum CreateNewPrimaryControllerMode
	{
		Start	= 0x02,
		Stop	= 0x05,
		StopFailed	= 0x06
	}

	/// <summary>
	/// Static update controller node capabilities - Bitmask
	/// </summary>
	public enum EnableSUCCapabilities
	{
		SucFuncBasicSuc	= 0x00,
		SucFuncNodeIdServer	= 0x01
	}
	public enum CmdBasic
	{
		BasicVersion	= 0x01,
		/// <summary>
		/// BasicVersion and BasicSet share the value 0x01, so converting 0x01 to this enum cannot
		/// tell them apart.
		/// </summary>
		BasicSet	= 0x01,
		BasicGet	= 0x02,
		BasicReport	= 0x03,
		/// <summary>
		/// BasicOn and BasicOff are value bytes, not command codes; BasicOff shares 0x00 with no
		/// other member.
		/// </summary>
		BasicOn	= 0xFF,
		BasicOff	= 0x00
	};
	public enum ChipType
	{
		Unknown				= 0x00,
		ZW0102				= 0x01,
		ZW0201				= 0x02
	}
}
