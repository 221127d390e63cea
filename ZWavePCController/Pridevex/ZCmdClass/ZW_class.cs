/*
 * Builds command-class frames as byte arrays. Each builder places the command-class byte, the
 * command byte and its parameters in a fixed order and hands them to FillCmd, which returns a new
 * array. The two-argument FillCmd overload adds a variable-length payload (node lists, character
 * data, bit masks, firmware data) after that fixed header. The class has no fields, so the
 * builders share no state and need no call order. The one exception is ZW_MultiCmdFrame, which is
 * meant to be called repeatedly, each time taking its own previous result and appending another
 * length-prefixed command.
 */
using System;

namespace Pridevex.ZCmdClass
{
	/// <summary>
	/// Every builder's output depends only on its arguments. The exception is ZW_MultiCmdFrame,
	/// which also writes into the array passed to it.
	/// </summary>
	public static class ZW_class
	{
		/// <summary>
		/// Returns a copy of values with the same length and order. When a caller passes an
		/// existing byte[], C# params hands over that same array, so this copy is what keeps the
		/// result separate from the caller's buffer.
		/// </summary>
		public static byte[] FillCmd(params byte[] values)
		{
   			int i = 0;
			byte[] retvals = new byte[values.Length];
			
			// The first two bytes, command class and command, are read unconditionally. Input
			// shorter than two bytes throws IndexOutOfRangeException, and null input throws
			// NullReferenceException, so every frame needs at least a class and a command.
			retvals[0] = values[i++];
			retvals[1] = values[i++];
			// Continues from i = 2 and copies any parameter bytes one by one into the same
			// positions.
			for(; i < values.Length; i++ )
			{
				retvals[i] = values[i];
			}
			return retvals;
		}
		/// <summary>
		/// The header comes in values and the optional payload in array, even though array is the
		/// first parameter. The result is values followed by array, so callers must pass the
		/// payload first and the header second.
		/// </summary>
		public static byte[] FillCmd(byte[] array, params byte[] values)
		{
			int i = 0;
			byte[] retvals;
			
			// A null payload yields a frame of only the header bytes. An empty payload gives the
			// same length through the first branch.
			if (array != null)
				retvals = new byte[values.Length + array.Length];
			else
				retvals = new byte[values.Length];

			retvals[0] = values[i++];
			retvals[1] = values[i++];
			// When this loop ends, i equals values.Length, which is exactly the index where the
			// payload must start.
			for(; i < values.Length; i++ )
			{
				retvals[i] = values[i];
			}

			// Appends the payload after the header. For example, a three-byte header {C, S, 1}
			// with payload {2, 7} becomes {C, S, 1, 2, 7}, with array[0] written at index 3.
			for (int j = 0; array != null && j < array.Length; j++)
			{
				retvals[i++] = array[j];
			}
			return retvals;
		}
		//
		// BasicCommandClass
		//
		//ZW_BasicSetFrame <#val> <#val> - Basic, Set
		//val = new basic vallue: 0x00..0xfe otherwise -> 0xff
		public static byte[] ZW_BasicSetFrame(byte val)
		{
			// Class, command, then the value. The value is written as given, so the range noted
			// above is not checked or clamped here.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_BASIC;
			values[1]= (byte)cmdBasic.cmds.BASIC_SET;
			values[2]= val;
			return  FillCmd(values);
		}

		//ZW_BasicGetFrame - Basic, Get
		public static byte[] ZW_BasicGetFrame()
		{
			// A Get carries no parameters, so the frame is just the class and command bytes.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_BASIC;
			values[1]= (byte)cmdBasic.cmds.BASIC_GET;
			return  FillCmd(values);
		}
		//ZW_BasicReportFrame <#val> - Basic, Report
		// val: 0x00..0x63 current value
		public static byte[] ZW_BasicReportFrame(byte val)
		{
			// The value is written unchanged; the range noted above is not enforced.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_BASIC;
			values[1]= (byte)cmdBasic.cmds.BASIC_REPORT;
			values[2]= val;
			return  FillCmd(values);
		}

		//
		// PropetaryCommandClass
		//
		// ZW_PropietarySetFrame  <#data> - Propietary, Set
		public static byte[] ZW_PropietarySetFrame(byte data1)
		{
			// The command bytes for this class are the literals 0x01, 0x02 and 0x03 rather than
			// enum members, so these three builders have to be edited directly if that numbering
			// changes.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_PROPRIETARY;
			values[1]= 0x01;
			values[2]= data1;
			return  FillCmd(values);
		}

		// ZW_PropietaryGetFrame - Propietary, Get
		public static byte[] ZW_PropietaryGetFrame()
		{
			// Two-byte request with the literal command 0x02.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_PROPRIETARY;
			values[1]= 0x02;
			return  FillCmd(values);
		}
		// ZW_PropetaryReportFrame  <#data> - Propietary, Report
		public static byte[] ZW_PropetaryReportFrame(byte data)
		{
			// Same layout as the Set frame above, but with the literal command 0x03.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_PROPRIETARY;
			values[1]= 0x03;
			values[2]= data;
			return  FillCmd(values);
		}



		//
		// BinarySwitch CommandClass 
		 
		//ZW_BinarySwitchSetFrame <#val> - Binary Switch, Set
		public static byte[] ZW_BinarySwitchSetFrame(byte val)
		{
			// Three-byte frame; val is copied without any check.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_BINARY;
			values[1]= (byte)cmdSwitchBinary.cmds.SWITCH_BINARY_SET;
			values[2]= val;
			return  FillCmd(values);
		}
		
		//ZW_BinarySwitchGetFrame - Binary Switch, Get
		public static byte[] ZW_BinarySwitchGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_BINARY;
			values[1]= (byte)cmdSwitchBinary.cmds.SWITCH_BINARY_GET;
			return  FillCmd(values);
		}
		//ZW_BinarySwitchReportFrame <#val> - Binary Switch, Report ( can be use as both Get and Supported
		public static byte[] ZW_BinarySwitchReportFrame(byte val)
		{
			// Layout matches the Set frame; only the command byte differs.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_BINARY;
			values[1]= (byte)cmdSwitchBinary.cmds.SWITCH_BINARY_REPORT;
			values[2]= val;
			return  FillCmd(values);
		}

		//
		// MultilevelSwitch  CommandClass 
		//

		//ZW_MultilevelSwitchSetFrame <#val> Multilevel Switch, Set
		public static byte[] ZW_MultilevelSwitchSetFrame(byte val)
		{
			// Three bytes; the level byte is written as given.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_MULTILEVEL;
			values[1]= (byte)cmdSwitchMultilevel.cmds.SWITCH_MULTILEVEL_SET;
			values[2]= val;
			return  FillCmd(values);
		}
		//ZW_MultilevelSwitchGetFrame - Multilevel Switch, Get
		public static byte[] ZW_MultilevelSwitchGetFrame()
		{
			// Two-byte request for the current level.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_MULTILEVEL;
			values[1]= (byte)cmdSwitchMultilevel.cmds.SWITCH_MULTILEVEL_GET;
			return  FillCmd(values);
		}
		//ZW_MultilevelSwitchReportFrame <#val> Multilevel Switch, Report 
		public static byte[] ZW_MultilevelSwitchReportFrame(byte val)
		{
			// Carries the reported level unchanged in the third byte.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_MULTILEVEL;
			values[1]= (byte)cmdSwitchMultilevel.cmds.SWITCH_MULTILEVEL_REPORT;
			values[2]= val;
			return  FillCmd(values);
		}
		//ZW_MultilevelSwitchStartChangeFrame <#dir> <#StartValue> - Multilevel Switch, Start Change
		public static byte[] ZW_MultilevelSwitchStartChangeFrame(byte dir, byte startValue)
		{
			// Four bytes with dir before startValue. Swapping the arguments silently swaps their
			// meaning in the frame, because both are plain bytes.
			byte[] values = new byte[4];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SWITCH_MULTILEVEL;
			values[1] = (byte)cmdSwitchMultilevel.cmds.SWITCH_MULTILEVEL_START_LEVEL_CHANGE;
			values[2] = dir;
			values[3] = startValue;
			return FillCmd(values);
		}

		//ZW_MultilevelSwitchStopChangeFrame - Multilevel Switch, Stop
		public static byte[] ZW_MultilevelSwitchStopChangeFrame()
		{
			// Two bytes with no parameters; it has no Start-style arguments.
			byte[] values = new byte[2];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SWITCH_MULTILEVEL;
			values[1] = (byte)cmdSwitchMultilevel.cmds.SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE;
			return FillCmd(values);
		}

		//
		// All Switch 
		// 0x27   1   Set 
		// 0x27   2   Get 
		// 0x27   3   Report
		// 0x27   4   On 
		// 0x27   5   Off 
		public static byte[] ZW_AllSwitchSetFrame(byte val)
		{
			// Three-byte Set; val is passed through without validation.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_ALL;
			values[1]= (byte)cmdSwitchAll.cmds.SWITCH_ALL_SET;
			values[2]= val;
			return  FillCmd(values);
		}
		//ZW_AllSwitchGetFrame - All Switch, Get
		public static byte[] ZW_AllSwitchGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_ALL;
			values[1]= (byte)cmdSwitchAll.cmds.SWITCH_ALL_GET;
			return  FillCmd(values);
		}
		//ZW_AllSwitchReportFrame <#val> - .. Report ( can be use as both Get and Supported
		public static byte[] ZW_AllSwitchReportFrame(byte val)
		{
			// Same layout as the Set frame, with the report command.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SWITCH_ALL;
			values[1]= (byte)cmdSwitchAll.cmds.SWITCH_ALL_REPORT;
			values[2]= val;
			return  FillCmd(values);
		}

		/// <summary>
		/// On and Off take no value; the command byte alone selects the action.
		/// </summary>
		public static byte[] ZW_AllSwitchOnFrame()
		{
			byte[] values = new byte[2];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SWITCH_ALL;
			values[1] = (byte)cmdSwitchAll.cmds.SWITCH_ALL_ON;
			return FillCmd(values);
		}

		public static byte[] ZW_AllSwitchOffFrame()
		{
			// Mirrors ZW_AllSwitchOnFrame, differing only in the command byte.
			byte[] values = new byte[2];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SWITCH_ALL;
			values[1] = (byte)cmdSwitchAll.cmds.SWITCH_ALL_OFF;
			return FillCmd(values);
		}

		//
		// BinarySensorCommandClass 
		//
		//ZW_BinarySensorGetFrame 0x30 0x02 - Binary Sensor, Get
		public static byte[] ZW_BinarySensorGetFrame()
		{
			// Two-byte request; this class has no Set builder here.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SENSOR_BINARY;
			values[1]= (byte)cmdSensorBinary.cmds.SENSOR_BINARY_GET;
			return  FillCmd(values);
		}
		//ZW_BinarySensorReportFrame <#val> - ( can be use as both Get and Supported ).
		public static byte[] ZW_BinarySensorReportFrame(byte val)
		{
			// Three bytes carrying the sensor value as given.
			byte []values = new byte[3];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SENSOR_BINARY;
			values[1]= (byte)cmdSensorBinary.cmds.SENSOR_BINARY_REPORT;
			values[2]= val;
			return  FillCmd(values);
		}

		//SensorMultilevelCommandClass 
		//ZW_SensorMultilevelGetFrame  0x31 0x04 - Sensor Multilevel, Get
		public static byte[] ZW_SensorMultilevelGetFrame()
		{
			// Two-byte request with no sensor-type selector.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1]= (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_GET;
			return  FillCmd(values);
		}
		/// <summary>
		/// One-byte value variant. precisionScaleSize is copied as given and is not derived from
		/// the one value byte written after it, so the caller must keep the two consistent.
		/// </summary>
		public static byte[] ZW_SensorMultilevelSetFrame_8(byte sensorType, byte precisionScaleSize, byte value)
		{
			byte[] values = new byte[5];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1] = (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_SET;
			values[2] = sensorType;
			values[3] = precisionScaleSize;
			values[4] = value;
			return FillCmd(values);
		}
		public static byte[] ZW_SensorMultilevelSetFrame_16(byte sensorType, byte precisionScaleSize,
													ushort value)
		{
			// Six bytes: the header fields followed by a 16-bit value.
			byte[] values = new byte[6];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1] = (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_SET;
			values[2] = sensorType;
			values[3] = precisionScaleSize;
			// Writes the value most significant byte first. For example, 500 = 0x01F4 is written
			// as 0x01 then 0xF4.
			values[4] = (byte)((value >> 8) & 0xFF);
			values[5] = (byte)((value) & 0xFF);
			return FillCmd(values);
		}
		public static byte[] ZW_SensorMultilevelSetFrame_32(byte sensorType, byte precisionScaleSize,
													uint value)
		{
			// Eight bytes: four header fields followed by a 32-bit value.
			byte[] values = new byte[8];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1] = (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_SET;
			values[2] = sensorType;
			values[3] = precisionScaleSize;
			// Writes the value big-endian from bit 24 down. For example, 0x12345678 is written as
			// 0x12, 0x34, 0x56, 0x78.
			values[4] = (byte)((value >> 24) & 0xFF);
			values[5] = (byte)((value >> 16) & 0xFF);
			values[6] = (byte)((value >> 8) & 0xFF);
			values[7] = (byte)((value) & 0xFF);

			return FillCmd(values);
		}

		public static byte[] ZW_SensorMultilevelSetFrame_16_2(byte sensorType, byte precisionScaleSize,
													ushort value1, ushort value2)
		{
			// Two 16-bit values, each big-endian, value1 first. Value1 = 0x0102 and value2 =
			// 0x0304 give 0x01 0x02 0x03 0x04 in bytes 4 to 7.
			byte[] values = new byte[8];
			values[0] = (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1] = (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_SET;
			values[2] = sensorType;
			values[3] = precisionScaleSize;
			values[4] = (byte)((value1 >> 8) & 0xFF);
			values[5] = (byte)((value1) & 0xFF);
			values[6] = (byte)((value2 >> 8) & 0xFF);
			values[7] = (byte)((value2) & 0xFF);
			return FillCmd(values);
		}
		//ZW_MultilevelSensorReportFrame #sType #sValueFormat
		//-Sensor Multilevel, Report
		public static byte[] ZW_MultilevelSensorReportFrame(byte sType,
			byte sValueFormat, byte sValue1, byte sValue2, byte sValue3, byte sValue4)
		{
			
			// The header plus six fixed bytes. All four value bytes are always sent, in argument
			// order, whatever sValueFormat says about size.
			byte []values = new byte[2+6];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL;
			values[1]= (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_REPORT;
			values[2]= sType;
			values[3]= sValueFormat;
			values[4]= sValue1;
			values[5]= sValue2;
			values[6]= sValue3;
			values[7]= sValue4;

			return  FillCmd(values);
		}

		//PulseMeterCommandClass		
		//ZW_PulseMeterGetFrame  0x35 0x04 - Pulse Meter, Get
		public static byte[] ZW_PulseMeterGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_METER_PULSE;
			values[1]= (byte)cmdMeterPulse.cmds.METER_PULSE_GET;
			return  FillCmd(values);
		}
		//ZW_PulseMeterReportFrame. 0x35 0x05 <#pulseCount14> <#pulseCount13> <#pulseCount12> <#pulseCount11> - Pulse Meter, Report	
		public static byte[] ZW_PulseMeterReportFrame(byte pulseCount1,
													byte pulseCount2, byte pulseCount3, byte pulseCount4)
		{			
			// The four count bytes are written in argument order, pulseCount1 at index 2 through
			// pulseCount4 at index 5. The method does not reorder or combine them.
			byte []values = new byte[6];
			values[0]= (byte)cmdClass.COMMAND_CLASS_METER_PULSE;
			values[1]= (byte)cmdMeterPulse.cmds.METER_PULSE_REPORT;
			values[2]= pulseCount1;
			values[3]= pulseCount2;
			values[4]= pulseCount3;
			values[5]= pulseCount4;

			return  FillCmd(values);
		}

		//MeterCommandClass		
		//ZW_MeterGetFrame
		public static byte[] ZW_MeterGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_METER;
			values[1]= (byte)cmdMeter.cmds.METER_GET;
			return  FillCmd(values);
		}
		public static byte[] ZW_MeterResetFrame()
		{
			// Also two bytes; only the command byte separates Reset from Get.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_METER;
			values[1]= (byte)cmdMeter.cmds.METER_RESET;
			return  FillCmd(values);
		}

		//ZW_MeterReportFrame. 0x32 0x02 <#pulseCount14> <#pulseCount13> <#pulseCount12> <#pulseCount11> - Meter, Report	
		public static byte[] ZW_MeterReportFrame(byte pulseCount1,
													byte pulseCount2, byte pulseCount3, byte pulseCount4)
		{
			// Same layout as the pulse-meter report, but with the meter class and command.
			byte[] values = new byte[6];
			values[0] = (byte)cmdClass.COMMAND_CLASS_METER;
			values[1] = (byte)cmdMeter.cmds.METER_REPORT;
			values[2] = pulseCount1;
			values[3] = pulseCount2;
			values[4] = pulseCount3;
			values[5] = pulseCount4;

			return FillCmd(values);
		}

		//SerialMsCommandClass 
		//ZW_SerialGetFrame  0x9F  0x01 - Serial Msg, Get
		public static byte[] ZW_SerialGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SERIAL;
			values[1]= (byte)cmdSerial.cmds.SERIAL_GET;
			return  FillCmd(values);
		}
		//<#Value 4> <#Value 3> <#Value 2> <#Value 1> - Serial Msg, Report
		//- MSB..LSB      
		public static byte[] ZW_SerialReportFrame(byte Value1,
			byte Value2, byte Value3, byte Value4)
		{			
			// Value1 lands at index 2 and Value4 at index 5, in argument order. Any MSB-to-LSB
			// meaning depends on what the caller passes.
			byte []values = new byte[2+4];
			values[0]= (byte)cmdClass.COMMAND_CLASS_SERIAL;
			values[1]= (byte)cmdSerial.cmds.SERIAL_REPORT;
			values[2]= Value1;
			values[3]= Value2;
			values[4]= Value3;
			values[5]= Value4;

			return  FillCmd(values);
		}

		// Version Command Class
		// ZW_VersionGetFrame, Get,  0x86 0x11
		public static byte[] ZW_VersionGetFrame()
		{
			// Two-byte request with no parameters.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_VERSION;
			values[1]= (byte)cmdVersion.cmds.VERSION_GET;
			return  FillCmd(values);
		}
		// Version Command Class
		// ZW_VersionReportFrame, Report,  0x86 0x12 <lib type> <prot version> <prot submversion> <appl version> <appsubversion> 
		public static byte[] ZW_VersionReportFrame(byte lib,
			byte pver, byte psver, byte appver, byte appsubver)
		{			
			// The header plus five version bytes, copied in argument order.
			byte []values = new byte[2+5];
			values[0]= (byte)cmdClass.COMMAND_CLASS_VERSION;
			values[1]= (byte)cmdVersion.cmds.VERSION_REPORT;
			values[2]= lib;
			values[3]= pver;
			values[4]= psver;
			values[5]= appver;			
			values[6]= appsubver;

			return  FillCmd(values);
		}
		// Version Command Class
		// ZW_VersionCommandClassGetFrame, Request Command Class,  0x86 0x13
		public static byte[] ZW_VersionCommandClassGetFrame()
		{
			// This request carries no byte for the command class being asked about, so the frame
			// is only the two header bytes.
			byte []values = new byte[2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_VERSION;
			values[1]= (byte)cmdVersion.cmds.VERSION_COMMAND_CLASS_GET;
			return  FillCmd(values);
		}

		// Version Command Class
		// ZW_VersionCommandClassReportFrame, Request Command Class,  0x86 0x14 <requested cc> <version> 
		public static byte[] ZW_VersionCommandClassReportFrame(byte reqclass, byte version)
		{			
			// Four bytes: the class being reported and its version.
			byte []values = new byte[2+2];
			values[0]= (byte)cmdClass.COMMAND_CLASS_VERSION;
			values[1]= (byte)cmdVersion.cmds.VERSION_COMMAND_CLASS_REPORT;
			values[2]= reqclass;
			values[3]= version;

			return  FillCmd(values);
		}

		//Configuration
		///ZW_ConfigurationSetFrame <#parmNumber> <16..32bit vall> - Configuration, Set

		public static byte[] ZW_ConfigurationSetFrame(uint parmValue,
													uint setValue)
		{
			// Only the low 8 bits of parmValue are kept by the cast. For example, 0x105 becomes
			// parameter 0x05.
			byte parmNumber = (byte)parmValue;
			// Chooses the smallest size of 1, 2 or 4 bytes that holds setValue, checking from the
			// largest down. The size byte is followed by that many value bytes, most significant
			// first.
			if (setValue > 0xFFFF)
			{
				// For example, 70000 = 0x00011170 takes this branch and is sent as size 4 with
				// bytes 0x00 0x01 0x11 0x70.
				byte size = 4;                          // Byte size
				byte cVal1 = (byte)((setValue >> 24) &0xFF);  // MSB
				byte cVal2 = (byte)((setValue >> 16) &0xFF);  //MSB-1
				byte cVal3 = (byte)((setValue >> 8) &0xFF);  // MSB-2
				byte cVal4 = (byte)((setValue) &0xFF);      // LSB  -----

				return  FillCmd( new byte[]{(byte)cmdClass.COMMAND_CLASS_CONFIGURATION, (byte)cmdConfiguration.cmds.CONFIGURATION_SET, parmNumber, 
					size, cVal1, cVal2, cVal3, cVal4 });
			}

			else if (setValue > 0xFF)
				{
				// Values from 0x100 to 0xFFFF take this branch. For example, 300 = 0x012C is sent
				// as size 2 with bytes 0x01 0x2C.
				byte size = 2;
				byte cVal2 = (byte)((setValue >> 8) &0xFF);  //MSB-1
				byte cVal3 = (byte)((setValue) &0xFF);  // MSB-2
				
				return  FillCmd(new byte[]{(byte)cmdClass.COMMAND_CLASS_CONFIGURATION, (byte)cmdConfiguration.cmds.CONFIGURATION_SET, parmNumber,
											size, cVal2, cVal3 });
				}

			else 
			{		
				// Values from 0 to 0xFF, including zero, are sent as one byte with size 1.
				byte size = 1;
				byte cVal3 = (byte)((setValue) &0xFF);  // MSB-2

				return  FillCmd(new byte[]{(byte)cmdClass.COMMAND_CLASS_CONFIGURATION, (byte)cmdConfiguration.cmds.CONFIGURATION_SET, parmNumber,
											size, cVal3 });
			}	
		}
		
		//ZW_ConfigurationGetFrame - Configuration, Get
		public static byte[] ZW_ConfigurationGetFrame()
		{
			// Two bytes only; this Get frame has no parameter-number byte.
			return  FillCmd(new byte[]{(byte)cmdClass.COMMAND_CLASS_CONFIGURATION, (byte)cmdConfiguration.cmds.CONFIGURATION_GET});
		}

		// ZW_ConfigurationReportFrame <#parmNumber> <#size> <..16..32bit cValue1> 
		public static byte[] ZW_ConfigurationReportFrame(byte parmNumber, 
													byte size, byte cValue1, byte cValue2)
		{
			// Always carries exactly two value bytes after size, whatever size says.
			return  FillCmd(new byte[]{(byte)cmdClass.COMMAND_CLASS_CONFIGURATION, (byte)cmdConfiguration.cmds.CONFIGURATION_REPORT, parmNumber, size, cValue1, cValue2});
		}

		//
		// Association
		//
		//Association Grouping:
		//! 0x85 0x05 - AssociationGroupingsGet
		public static byte[] ZW_AssociationGetGroupingsFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_GROUPINGS_GET});
		}
		//! 0x85 0x02 <groupId>     - AssociationGet
		public static byte[] ZW_AssociationGetFrame(byte groupNo)
		{
			// Three bytes ending with the group number.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_GET, groupNo });
		}
		//! 0x85 0x01 <groupID> <list> - Association Set
		public static byte[] ZW_AssociationSetFrame(byte groupID, byte[] nodeIDs)
		{
			// The node list is the payload and goes after the group byte. For example, group 1
			// with nodes {2, 7} gives class, command, 1, 2, 7, and a null or empty list gives a
			// three-byte frame.
			return FillCmd(nodeIDs, new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_SET, groupID });
		}

		//! 0x85 0x03 <#groupId> <#maxNodesSupported> <#reportsToFollow> <list> - AssociationReport
		public static byte[] ZW_AssociationReportFrame(byte groupId, 
				byte maxNodesSupported, byte reportsToFollow, byte nodeId)
		{
			// Carries exactly one node ID at the end, so this builder cannot express a multi-node
			// list.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_REPORT, groupId, 
				maxNodesSupported, reportsToFollow, nodeId});
		}

		// ZW_AssociationRemoveFrame <#groupId> <list>         - Association Remove
		public static byte[] ZW_AssociationRemoveFrame(byte groupId, byte nodeId)
		{
			// A nodeId of zero leaves out the node byte entirely, producing a three-byte frame
			// that carries only the group.
			if (nodeId != 0){
				return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_REMOVE, groupId, nodeId});
			}

			else
				return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_ASSOCIATION, (byte)cmdAssociation.cmds.ASSOCIATION_REMOVE, groupId});
		}

		//! 0x73 0x04 <#nodeid> <#powerlevel> <#testFrameCount_MSB> <#testFrameCount_LSB> - PowerLevelTestNodeSet
		public static byte[] ZW_PowerLevelTestNodeSetFrame(byte nodeId, 
			byte powerLevel, byte testFrameCountMsb, byte testFrameCountLsb)
		{
			// Six bytes. The test frame count is split by the caller into MSB and LSB and written
			// in that order.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_SET, nodeId, powerLevel, 
				testFrameCountMsb, testFrameCountLsb });
		}
		//! 0x73 0x05 - PowerLevelTestNodeGet
		public static byte[] ZW_PowerLevelTestNodeGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_GET });
		}
		//! 0x73 0x06 - PowerLevelTestNodeReport
		public static byte[] ZW_PowerLevelTestNodeReportFrame()
		{
			// Two bytes; this report builder takes no arguments.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_REPORT });
		}

		//! ZW_TransferGroupFrame <#sequenceNo> <#GId> <#NId> -Scene and Transfer Group
		public static byte[] ZW_TransferGroupFrame(byte sequenceNo, 
								byte groupId, byte nodeId)
		{
			// Five bytes: sequence number, group ID, node ID.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION, (byte)cmdCtrlReplicationTransfer.cmds.CTRL_REPLICATION_TRANSFER_GROUP, sequenceNo, 
											groupId, nodeId });
		}

		//! ZW_TransferSceneFrame <#sequenceNo> <#SId> <#NId> <#Level>  -Scene and Transfer Group
		public static byte[] ZW_TransferSceneFrame(byte sequenceNo,
						byte sceneId, byte nodeId, byte level)
		{
			// Six bytes: sequence number, scene ID, node ID, level.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION, (byte)cmdCtrlReplicationTransfer.cmds.CTRL_REPLICATION_TRANSFER_SCENE, sequenceNo, sceneId, 
											nodeId, level });
		}

		//
		// Protection Command Class
		//
		public static byte[] ZW_ProtectionSetFrame(byte state)
		{
			// Three bytes; state is written unchecked.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_PROTECTION, (byte)cmdProtection.cmds.PROTECTION_SET, state });
		}
		//! 0x75 0x02 - Protection Command Class, Get
		public static byte[] ZW_ProtectionGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_PROTECTION, (byte)cmdProtection.cmds.PROTECTION_GET });
		}
		//! ZW_ProtectionReportFrame <#state> - Protection Command Class, Report
		public static byte[] ZW_ProtectionReportFrame(byte state)
		{
			// Same layout as the Set frame, with the report command.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_PROTECTION, (byte)cmdProtection.cmds.PROTECTION_REPORT, state });
		}

		//
		// WakeUp Command Class
		//
		//! 0x84 0x04 <#sec1> <#sec2> <#sec3> <#nid>   - WakeUp, Set
		public static byte[] ZW_WakeUpSetFrame(byte sec1, byte sec2,
												byte sec3, byte nid)
		{
			// The interval is given as three separate bytes, written sec1 first, followed by the
			// node ID. No conversion from a single number happens here.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_WAKE_UP, (byte)cmdWakeUp.cmds.WAKE_UP_INTERVAL_SET, sec1, sec2,
											 sec3, nid });
		}
		//! 0x84 0x05 - WakeUp, Get
		public static byte[] ZW_WakeUpGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_WAKE_UP, (byte)cmdWakeUp.cmds.WAKE_UP_INTERVAL_GET });
		}
		//! ZW_WakeUpIntervalReportFrame <#sec1> <sec2> <sec3> <#nodeId> -  WakeUp, Interval Report
		public static byte[] ZW_WakeUpIntervalReportFrame(byte sec1, byte sec2,
														byte sec3, byte nodeId)
		{
			// Same byte order as the Set frame, sec1 to sec3, then the node ID.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_WAKE_UP, (byte)cmdWakeUp.cmds.WAKE_UP_INTERVAL_REPORT, sec1, sec2, sec3, nodeId});
		}
		//! 0x84 0x07 -  WakeUp, Alive Notification
		public static byte[] ZW_WakeUpNotificationFrame()
		{
			// Two-byte frame with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_WAKE_UP, (byte)cmdWakeUp.cmds.WAKE_UP_NOTIFICATION });
		}
		//! 0x84 0x08 - WakeUp, That's all Folks
		public static byte[] ZW_WakeUpNoMoreFrame()
		{
			// Two-byte frame with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_WAKE_UP, (byte)cmdWakeUp.cmds.WAKE_UP_NO_MORE_INFORMATION });
		}


		// 		
		// Lock Command Class
		//
		//! ZW_LockSetFrame <#state> - Lock, Set
		public static byte[] ZW_LockSetFrame(byte state)
		{
			// Three bytes carrying state unchanged.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_LOCK, (byte)cmdLock.cmds.LOCK_SET, state });
		}
		//! 0x76 0x02 - Lock, Get
		public static byte[] ZW_LockGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_LOCK, (byte)cmdLock.cmds.LOCK_GET });
		}
		//! ZW_LockReportFrame <#state)> - Lock, Report
		public static byte[] ZW_LockReportFrame(byte state)
		{
			// Same layout as the Set frame, with the report command.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_LOCK, (byte)cmdLock.cmds.LOCK_REPORT, state });
		}
	
		//
		// Battery Command Class
		//
		//! 0x80 0x02 - Battery - Get
		public static byte[] ZW_BatteryGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_BATTERY, (byte)cmdBattery.cmds.BATTERY_GET });
		}
		//! ZW_BatteryReportFrame <#level> - Battery - Report 
		public static byte[] ZW_BatteryReportFrame(byte level)
		{
			// Three bytes; level is written as given.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_BATTERY, (byte)cmdBattery.cmds.BATTERY_REPORT, level});
		}

		//
		// Clock Command Class
		//
		//! ZW_ClockSetFrame <#ww_hh> <#minute> - ClockSet
		public static byte[] ZW_ClockSetFrame(byte ww_hh, byte minute)
		{
			// ww_hh is one combined byte supplied by the caller. Its bits are not assembled here.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLOCK, (byte)cmdClock.cmds.CLOCK_SET, ww_hh, minute });
		}
		//! 0x81 0x05 - Clock, Get
		public static byte[] ZW_ClockGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLOCK, (byte)cmdClock.cmds.CLOCK_GET });
		}
		//! ZW_ClockReportFrame <#ww_hh> <#minute> - Clock, Report 
		public static byte[] ZW_ClockReportFrame(byte ww_hh, byte minute)
		{
			// Same layout as ClockSet, with the report command.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLOCK, (byte)cmdClock.cmds.CLOCK_REPORT, ww_hh, minute });
		}
		//
		// ManufacturerSpecific Command Class
		//
		//! ZW_ManufacturerSpecificGetFrame - ManufacturerSpecific, Get
		public static byte[] ZW_ManufacturerSpecificGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_MANUFACTURER_SPECIFIC, (byte)cmdManufacturerSpecific.cmds.MANUFACTURER_SPECIFIC_GET });
		}
		//! ZW_ManufacturerSpecificReportFrame <#mid1> <#mid2> <#ptyp1> <#ptyp2> <#pid1> <#pid2> - ManufacturerSpecific, Report
		public static byte[] ZW_ManufacturerSpecificReportFrame(byte mid1, byte mid2, 
												byte ptyp1, byte ptyp2, byte pid1, byte pid2)
		{
			// Eight bytes: three pairs of identifier bytes, in argument order.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_MANUFACTURER_SPECIFIC, (byte)cmdManufacturerSpecific.cmds.MANUFACTURER_SPECIFIC_REPORT, mid1, mid2, ptyp1,
													ptyp2, pid1, pid2 });
		}
		//
		// PowerLevel Command Class
		//
		//! ZW_PowerLevelSetFrame <#level> <#timeout> - PowerLevel, Set
		public static byte[] ZW_PowerLevelSetFrame(byte level, byte timeout)
		{
			// Four bytes: level, then timeout.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_SET, level, timeout });
		}
		//! 0x73 0x02 - PowerLevel, Get
		public static byte[] ZW_PowerLevelGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_GET });
		}
		//! ZW_PowerLevelReportFrame <#level>, <#timeout> - PowerLevel, Report 
		public static byte[] ZW_PowerLevelReportFrame(byte level, byte timeout)
		{
			// Same layout as the Set frame, with the report command.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_POWERLEVEL, (byte)cmdPowerlevel.cmds.POWERLEVEL_REPORT, level, timeout });
		}

		// 	
		// Multi Instance / Channel Command Class, Get 
		// Values: <Requested Command Class>
		// RC:   0x60 0x04 <classToGet>
		// Encapsulated:  0x60 0x06 ...
		// 	
		public static byte[] ZW_MultiInstanceGetFrame(byte classToGet)
		{
			// Three bytes naming the class whose instances are requested.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_MULTI_INSTANCE, (byte)cmdMultiInstance.cmds.MULTI_INSTANCE_GET, classToGet });
		}
		// 	
		// Multi Instance / Channel Command Class, Report 
		// Values: <Requested Command Class> <number of commands>
		// RC:   0x60 0x05 class count
		// Encapsulated:  0x60 0x07  class count cmd .....
		// 	
		public static byte[] ZW_MultiInstanceReportFrame(byte classReported, byte count)
		{
			// Four bytes: the reported class and its count.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_MULTI_INSTANCE, (byte)cmdMultiInstance.cmds.MULTI_INSTANCE_REPORT, classReported, count });
		}

		//////////////////////////////
		// Audio/Video Control Class
		// 0x94 01 12 4123FE0056<Vol+(5x147bytes)Track-7bytes>
		public static byte[] ZW_SimpleAVControlSetFrame(byte sequenceNumber, 
						byte keyAttributes, byte itemIDMSB, byte itemIDLSB, byte[] commands)
		{
			// The fixed part is six bytes with the literal command 0x01, and the commands array is
			// appended after itemIDLSB. A null commands array yields just the six bytes.
			return FillCmd(commands, new byte[] { (byte)cmdClass.COMMAND_CLASS_SIMPLE_AV_CONTROL, 0x01, sequenceNumber,
				keyAttributes, itemIDMSB, itemIDLSB});
		}

		//! 0x94 0x02 - COMMAND_CLASS_SIMPLE_AV_CONTROL, Get
		public static byte[] ZW_SimpleAVControlGetFrame()
		{
			// Two-byte request with the literal command 0x02.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_SIMPLE_AV_CONTROL, 0x02 });
		}
		//! ZW_SimpleAVControlReportFrame <#level> - Simple AV Control Command Class, Report 
		public static byte[] ZW_SimpleAVControlReportFrame(byte numberOfReports)
		{
			// Three bytes with the literal command 0x03.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_SIMPLE_AV_CONTROL, 0x03, numberOfReports });
		}
		//! 0x94 0x04 <reportNo> - COMMAND_CLASS_SIMPLE_AV_CONTROL, SupportedReportPer-report Get
		public static byte[] ZW_SimpleAVControlSupportedGetFrame(byte reportNo)
		{
			// Three bytes with the literal command 0x04 and the report number.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_SIMPLE_AV_CONTROL, 0x04, reportNo });
		}
		//! 0x94 0x05 <reportNo> <Bit Mask> - COMMAND_CLASS_SIMPLE_AV_CONTROL, SupportedReportPer-reportReport
		public static byte[] ZW_SimpleAVControlSupportedReportFrame(byte reportNo, byte[] bitmask)
		{
			// The bit mask is appended as payload after reportNo. A null mask gives a three-byte
			// frame.
			return FillCmd(bitmask, new byte[] { (byte)cmdClass.COMMAND_CLASS_SIMPLE_AV_CONTROL, 0x05, reportNo });
		}

		//////////////////////////////
		// ContentDirectoryService frames 
		//
		// ZW_AVContentBrowseMediaMDGet - COMMAND_CLASS_ALV_BROWSING, MetaDataGet
		public static byte[] ZW_AVContentBrowseMediaMDGet(byte objectIDMSB, byte objectIDLSB,
			byte startingIndexMSB, byte startingIndexLSB, byte requedstedCount)
		{
			// Seven bytes with the literal command 0x02. The object ID and starting index each
			// arrive already split into MSB and LSB.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD, 0x02, objectIDMSB, objectIDLSB,
				startingIndexMSB, startingIndexLSB, requedstedCount });
		}

		// ZW_AVContentBrowseMediaMDReportFirst
		// COMMAND_CLASS_ALV_BROWSING, MetaDataReport
		public static byte[] ZW_AVContentBrowseMediaMDReportFirst(
			byte objectIDMSB, byte objectIDLSB, byte reportsToFollow, 
			byte foundObjectsMSB, byte foundObjectsLSB, 
			byte parentIDMSB, byte parentIDLSB, byte childCountMSB, byte childCountLSB,
			byte objectType, byte numericalPresOfChar, byte[] chars)
		{
			// The first report frame carries the full metadata header, 13 bytes, before the
			// character payload.
			return FillCmd(chars, new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD, 0x03, 
				objectIDMSB, objectIDLSB, reportsToFollow,
				foundObjectsMSB, foundObjectsLSB, parentIDMSB, parentIDLSB,
				childCountMSB, childCountLSB, objectType, numericalPresOfChar});
		}

		// ZW_AVContentBrowseMediaMDReportCont
		// COMMAND_CLASS_ALV_BROWSING, MetaDataReport cont frame
		public static byte[] ZW_AVContentBrowseMediaMDReportCont(
			byte objectIDMSB, byte objectIDLSB, byte reportsToFollow, byte[] chars)
		{
			// Continuation frames reuse command 0x03 but carry only the object ID and
			// reports-to-follow before the characters, five bytes in front of the payload.
			return FillCmd(chars, new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD, 0x03,
				objectIDMSB, objectIDLSB, reportsToFollow});
		}

		// ZW_AVContentMatchItemToRendererMDGet
		public static byte[] ZW_AVContentMatchItemToRendererMDGet(byte objectIDMSB, byte objectIDLSB)
		{
			// Four bytes with the literal command 0x04.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD, 0x04, objectIDMSB, objectIDLSB });
		}

		//frames without renderer security frame available yet
		public static byte[] ZW_AVContentMatchItemToRendererMDReport2Byte(
			byte objectIDMSB, byte objectIDLSB, byte rendererID1, byte rendererID2)
		{
			// Six bytes carrying two renderer ID bytes after the object ID.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD, 0x05, objectIDMSB, objectIDLSB,
				rendererID1, rendererID2 });
		}

		// ContentSearchService
		// COMMAND_CLASS_ALV_SEARCH / MetaDataGet / Search / MetaDataReport
		public static byte[] ZW_AVContentSearchMDGet(byte mediaType, byte searchType,
			byte objectIDMSB, byte objectIDLSB, byte sortOrder, byte numericalPresOfAChar,
			byte[] searchString)
		{
			// The search string is the payload and follows the eight fixed bytes. A null search
			// string gives an eight-byte frame.
			return FillCmd(searchString, new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_SEARCH_MD, 0x02, mediaType, searchType,
				objectIDMSB, objectIDLSB, sortOrder, numericalPresOfAChar });
		}

		public static byte[] ZW_AVContentSearchMDReport(byte errorCode, byte foundObjectsMSB,
			byte foundObjectsLSB, byte objectIDMSB, byte objectIDLSB)
		{
			// Seven bytes with the literal command 0x03.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_CONTENT_SEARCH_MD, 0x03, errorCode, foundObjectsMSB, foundObjectsLSB,
				objectIDMSB, objectIDLSB });
		}

		public static byte[] ZW_AVRendererStatusGet(byte rendererID)
		{
			// Three bytes with the literal command 0x02 and the renderer ID.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_RENDERER_STATUS, 0x02, rendererID });
		}

		public static byte[] ZW_AVRendererStatusReport(byte rendererID, byte status,
			byte activeObjectIDMSB, byte activeObjectIDLSB, byte objectType)
		{
			// Seven bytes with the literal command 0x03.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_AV_RENDERER_STATUS, 0x03, rendererID, status,
				activeObjectIDMSB, activeObjectIDLSB, objectType });
		}
		///////////////////////
		//
		// Firmware Meta Data Command Class (0x7A)
		//
		///////////////////////

		// ZW_FirmwareMDGetFrame
		public static byte[] ZW_FirmwareMDGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_FIRMWARE_UPDATE_MD, (byte)cmdFirmwareMetaData.cmds.FIRMWARE_MD_GET });
		}
		public static byte[] ZW_FirmwareUpdateRequestGetFrame(
			UInt16 manufacturerId, byte fwMajor, byte fwMinor, UInt16 chkSum)
		{
			// Eight bytes. The manufacturer ID and checksum are split big-endian; manufacturerId
			// 0x1234 becomes 0x12 then 0x34. The trailing comma in the initializer is allowed by
			// C#.
			return FillCmd(new byte[] { 
				(byte)cmdClass.COMMAND_CLASS_FIRMWARE_UPDATE_MD, (byte)cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_GET,
				(byte) ((manufacturerId >> 8) & 0xFF),
				(byte)  (manufacturerId       & 0xFF), // Manufacturer ID
				fwMajor, fwMinor, // Firmware version
				(byte) ((chkSum >> 8)   & 0xFF),    // MSB of checksum	
				(byte)  (chkSum  & 0xFF), // LSB of checksum
			});
		}

		public static byte[] ZW_FirmwareUpdateReportFrame(bool last, UInt16 reportNumber, byte[] data)
		{
			// The top bit of the first number byte flags the last report.
			byte MSB = last ? (byte)0x80 : (byte)0x00;
			// Only bits 8 to 14 of reportNumber fit beside the flag, so bit 15 is dropped. For
			// example, last = true and reportNumber 0x0123 give MSB 0x81.
			MSB |= (byte)((reportNumber >> 8) & 0x7F);
			// Continuing the example, LSB is 0x23.
			byte LSB = (byte)(reportNumber & 0xFF);

			// The data block goes after the four header bytes. A null data array gives a four-byte
			// frame.
			return FillCmd(data, new byte[] { (byte)cmdClass.COMMAND_CLASS_FIRMWARE_UPDATE_MD, (byte)cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REPORT, MSB, LSB });
		}
		///////////////////////
		//
		// multi cmd class
		//
		// "OldCommand" has before concatination a first frame of
		//   MultiCmdEncap(<#number of commands>)
		//  And after the concatenation it is able to increase the #of cmd
		//  to confirm the new request
		//
		// 0x8F <0x01> <#No of commands> 
		// Length1 data1 
		///2nd part of Old comment that is extendend with the new info
		// Length2 data2 
		// 
		//To send a new telegram create first element of massage src and 
		// build a telegram in dest that are transfred to this massage to 
		// encoleel the frame in the massages
		///////////////////////////////////////////
		public static byte[] ZW_MultiCmdFrame(byte[] oldCommand, byte[] newCommand)
		{
			// Built by hand rather than through FillCmd, because each appended command needs its
			// own length byte.
			byte[] retVals;

			// Anything shorter than three bytes cannot hold the class, command and count, so a
			// fresh header with count 0 is started instead.
			if (oldCommand == null || oldCommand.Length < 3)
				oldCommand = FillCmd( new byte[] { (byte)cmdClass.COMMAND_CLASS_MULTI_CMD, (byte)cmdMultiCmd.cmds.MULTI_CMD_ENCAP, 0x00 } );

			// Bumps the command count. This writes into the array passed in, so a caller's
			// oldCommand also shows the new count after the call.
			oldCommand[2] += 1;

			// The old frame, one length byte and the new command. For example, a null old frame
			// plus {X, Y} gives 3 + 1 + 2 = 6 bytes: class, command, 1, 2, X, Y.
			retVals = new byte[oldCommand.Length + newCommand.Length + 1];
			Array.Copy(oldCommand, retVals, oldCommand.Length);
			// The length prefix sits right after the old data. Feeding the previous result back
			// with {Z} gives count 2 and appends 1, Z.
			retVals[oldCommand.Length] = (byte)newCommand.Length;
			// newCommand must not be null; its Length is already read above.
			Array.Copy(newCommand, 0, retVals, oldCommand.Length+1,	newCommand.Length);

			return retVals;
		}

		public static byte[] ZW_ClimateScheduleGetFrame(byte weekday)
		{
			// Three bytes ending with the weekday.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_GET, weekday});
		}

		public static byte[] ZW_ClimateScheduleChangedReportFrame(byte changeCounter)
		{
			// Three bytes carrying the change counter.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_CHANGED_REPORT, changeCounter });
		}

		public static byte[] ZW_ClimateScheduleOverrideReportFrame(byte overrideType, 
													byte overrideState)
		{
			// Four bytes: override type, then state.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_OVERRIDE_REPORT, overrideType, overrideState});
		}

		public static byte[] ZW_ClimateScheduleReportFrame(byte weekDay, byte[] switchpointData)
		{
			// The switchpoint data is appended after the weekday byte. A null array gives a
			// three-byte frame.
			return FillCmd(switchpointData, new byte[] {(byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_REPORT, weekDay});
			
		}

		public static byte[] ZW_ClimateScheduleOverrideSetFrame(byte overrideType, byte overrideState)
		{
			// Same byte layout as the override report, with the Set command.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_OVERRIDE_SET, overrideType, overrideState});
		}

		public static byte[] ZW_ClimateScheduleOverrideGetFrame()
		{
			// Two-byte request with no parameters.
			return FillCmd(new byte[] { (byte)cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE, (byte)cmdClimateSchedule.cmds.SCHEDULE_OVERRIDE_GET});
		}

	}
}
