using System;
using System.Windows.Forms;
using System.Collections;
using Pridevex.ZWave.Communication;

namespace ZWavePCController
{
	/// <summary>
	/// Keeps a table of up to 32 command classes and, for each one, a bitmask of the nodes that
	/// support it. Both are mirrored to controller memory. The table sits at offsets 0 to 0x1F, and
	/// slot i's 29-byte mask sits at 0x20 + i * 29.
	/// </summary>
	public class CmdClassStorage
	{
		const uint EEPROM_START = 0;		
		const uint EEP_MAX_CLASSES = 0x20;  // maximum number of Cmd classes
		const uint EEP_CLASS_START = 0x20;	// start of bitmasks and Cmds Classes	
		/// <summary>
		/// 232 node bits need 29 bytes (29 * 8 = 232).
		/// </summary>
		const byte EEP_BITMASK_LENGTH = 29; // ZW_classcmd.h; Max node id ZW_classcmd.h needs 232 bits = 29 byte

		private byte resetCount;
		// Update queue variables
		Queue moduleQueue = new Queue();
		private delegate void QueueDelegate(object[] data);
		private delegate void VoidQueueDelegate();

		byte[] storedClasses = new byte[EEP_MAX_CLASSES];
		NodeBitmask[] NodeMask;

		public CmdClassStorage()
		{
			NodeMask = new NodeBitmask[EEP_MAX_CLASSES];
			for (int i = 0; i < EEP_MAX_CLASSES; i++)
				NodeMask[i] = new NodeBitmask(EEP_BITMASK_LENGTH);

			// Slot values must be loaded first, because only slots holding a class have their mask
			// read.
			GetStoredClassTable();

			// Read all command classes and match with node matrix
			for (byte i = 0; i < storedClasses.Length; i++)
			{
				// A value of 0 marks a free slot.
				if (storedClasses[i] == 0)
					continue;
				GetStoredMask(i);
			}
		}
		#region class layer
		// <summary>
		// This is called by the class layer to determine if a Command Class is supported on a specific Node
		// </summary>
		// <param name="nodeId">Node identification</param>
		// <param name="cmdClass">Command class Id</param>
		// <returns>bool - true if supported otherwise false</returns>
		public bool IsSupported(byte nodeId, byte cmdClass)
		{
			byte index = CmdClassToIndex(cmdClass);
			// 0xFF is CmdClassToIndex's not-found marker.
			if (index == 0xFF)	
				return false;

			return (NodeMask[index].ZWaveNodeMaskNodeIn(nodeId));
		}
		// <summary>
		// Determines which Command classes that is supported by a Node
		// classcmd_sys.c: fetch_node()
		/// </summary>
		/// <param name="nodeId">Node Id</param>
		/// <returns>list of Command classes</returns>
		public byte[] CmdClasses(byte nodeId)
		{
			// Class values are gathered in slot order, not sorted.
			byte[] tmp = new byte[EEP_MAX_CLASSES];
			int noClasses = 0;
			UInt32 i;

			for (i = 0; i < EEP_MAX_CLASSES; i++)
				if (storedClasses[i] != 0)
					if (NodeMask[i].ZWaveNodeMaskNodeIn(nodeId)) tmp[noClasses++] = storedClasses[i];

			if (noClasses != 0)
			{
				byte[] returnValue = new byte[noClasses];
				while (noClasses > 0)
				{
					returnValue[noClasses - 1] = tmp[noClasses - 1];
					noClasses--;
				}
				return returnValue;
			}
			// A node with no supported classes gives null, not an empty array.
			return null;
		}
		#endregion
  
		#region Queue handling 
		private void StoreNodeMaskByte(object[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			StoreNodeMaskByte((byte)data[0], (byte)data[1], (bool)data[2]);
		}
		private void StoreNodeMaskByte(byte nodeId, byte index, bool val)
		{
			UInt32 eepromOffset;
			UInt32 regNo;
			byte EepromValue;

			// Worked example: slot 2 with node 10 gives mask start 0x20 + 2 * 29 = 90 and byte 10
			// >> 3 = 1, so memory offset 91.
			eepromOffset = EEP_CLASS_START + index * (uint)EEP_BITMASK_LENGTH;
			regNo = (byte)(nodeId >> 3);

			// Update zwave nodemast and node in list
			if (val)
				NodeMask[index].ZWaveNodeMaskSetBit(nodeId);
			else
				NodeMask[index].ZWaveNodeMaskClearBit(nodeId);

			// Only the one changed mask byte is written back, not the whole mask.
			EepromValue = NodeMask[index].Get(nodeId);

			Form1.applicationLayer.ZWaveMemoryPutByte(eepromOffset + regNo, EepromValue);
		}
		private void StoreClassIndex(object[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			StoreClassIndex((byte)data[0], (byte)data[1]);
		}
		private void StoreClassIndex(byte index, byte cmdClass)
		{
			UInt32 eepromOffset;

			// The table offset equals the slot index, because the table starts at offset 0.
			eepromOffset = index;
			storedClasses[index] = cmdClass;
			try
			{
				Form1.applicationLayer.ZWaveMemoryPutByte(eepromOffset, cmdClass);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message.ToString());
			}
		}

		private void ClearCmdClass(object[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			ClearCmdClass((byte)data[0]);
		}
		private void ClearCmdClass(byte index)
		{
			// The slot is freed before its mask is cleared in memory.
			StoreClassIndex(index, 0x00);
			NodeMask[index].ZWaveNodeMaskClear();
			try
			{
				Form1.applicationLayer.ZWaveMemoryPutBuffer(EEP_CLASS_START + index * (uint)EEP_BITMASK_LENGTH, NodeMask[index].Get(), EEP_BITMASK_LENGTH);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message.ToString());
			}
		}

		private void GetStoredClassTable()
		{
			try
			{
				// Read all command class index
				byte[] data = Form1.applicationLayer.ZWaveMemoryGetBuffer(EEPROM_START, (byte)EEP_MAX_CLASSES);
				// On a short or failed read the table stays all zero, so every slot reads as free.
				if (data.Length == storedClasses.Length)
					storedClasses = data;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message.ToString());
			}
		}
		private void GetStoredMask(object[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			GetStoredMask((byte)data[0]);
		}
		private void GetStoredMask(byte maskNo)
		{
			UInt32 eepromOffset;

			eepromOffset = EEP_CLASS_START + (maskNo * (uint)EEP_BITMASK_LENGTH);

			try
			{
				byte[] data = Form1.applicationLayer.ZWaveMemoryGetBuffer(eepromOffset, EEP_BITMASK_LENGTH);

				// copy the read buffer into match matrix
				NodeMask[maskNo].Store(data);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message.ToString());
			}
		}

		#endregion

		#region Public
		/// <summary>
		/// Clears away all data in non volatile memory (EEPROM) related to this class
		/// </summary>
		public void ClearEEPROMData()
		{
			resetCount = 0;

			// Clear node masks
			while (resetCount < EEP_MAX_CLASSES)
			{
				NodeMask[resetCount].ZWaveNodeMaskClear();
				// resetCount is increased after the same slot's mask is fetched, so each slot's
				// own mask is written.
				Form1.applicationLayer.ZWaveMemoryPutBuffer(EEP_CLASS_START + resetCount * (uint)EEP_BITMASK_LENGTH, NodeMask[resetCount++].Get(), EEP_BITMASK_LENGTH);
			}

			// Clear mapping table
			byte[] clearData = new byte[EEP_MAX_CLASSES];
			// The class table is zeroed after the masks, here and in memory, which frees every slot.
			Form1.applicationLayer.ZWaveMemoryPutBuffer(EEPROM_START, clearData, EEP_MAX_CLASSES);
			storedClasses = clearData;
		}
		public bool QueueEmpty
		{
			get
			{
				return moduleQueue.Count == 0;
			}
		}

		/// <summary>
		/// Remove a node from the class table
		/// </summary>
		/// <param name="nodeId">Node id</param>
		public void RemoveNode(byte nodeId)
		{
			UInt32 i;
			// Search through all commands classes to find command classes
			// containing node
			for (i = 0; i < storedClasses.Length; i++)
			{
				// Free slots are skipped since they have no nodes.
				if (storedClasses[i] != 0)
				{
					// Clear node block
					ClearNodeFromClass((byte)i, nodeId);
				}
			}
		}
		private byte CmdClassToIndex(byte cmdClass)
		{
			const byte notFound = 0xff;
			byte index;

			// Find command class
			for (index = 0; index < EEP_MAX_CLASSES; index++)
				if (cmdClass == storedClasses[index])
					break;
			// A class not found leaves index at 32, which is mapped to 0xFF.
			if (index == EEP_MAX_CLASSES)
				index = notFound;	// none found
			return index;
		}

		/// <summary>
		/// Clear a node from a command class
		/// </summary>
		/// <param name="index"></param>
		/// <param name="nodeId"></param>
		private void ClearNodeFromClass(byte index, byte nodeId)
		{
			// Nodes not in the mask cause no memory write.
			if (NodeMask[index].ZWaveNodeMaskNodeIn(nodeId))
			{
				// Store node mask byte
				StoreNodeMaskByte(nodeId, index, false);

				// Clear Command class if empty
				try
				{
					// Once the last node leaves a class, its slot is freed for reuse by Store.
					if (!NodeMask[index].ZWaveNodeMaskBitsIn())
						StoreClassIndex(index, 0x00);
				}
				catch (Exception ex)
				{
					throw new Exception(ex.Message);
				}
			}
		}
		/// <summary>
		/// Store Cmd_Class table
		/// </summary>
		/// <param name="nodeId">Node id</param>
		/// <param name="cmdClass">command class</param>
		/// <returns>bool</returns>
		public bool Store(byte nodeId, byte cmdClass)
		{
			// Remembers the first free slot seen during the scan. If the class already exists,
			// that slot is used instead.
			UInt32 index = 0;
			UInt32 free = EEP_MAX_CLASSES;

			// Store command class
			// scan the EPROM (RAM) command class table
			for (index = 0; index < EEP_MAX_CLASSES; index++)
			{
				// Find free class
				if ((storedClasses[index] == 0) && (free == EEP_MAX_CLASSES))
					free = index;
				// The loop stops at the first slot holding the class. A later free slot is not
				// recorded, but it is not needed then.
				if (storedClasses[index] == cmdClass)
					break;	//command class already found. Break loop
			}
			// The class already has a slot, so only the node bit is added.
			if (index < EEP_MAX_CLASSES)
				// Command class found ...
				StoreNodeMaskByte(nodeId, (byte)index, true);
			else
			{
				// command class not foundStore mask
				// store the new command class
				if (free < EEP_MAX_CLASSES)
				{
					// store new class index and get new command mask
					StoreClassIndex((byte)free, cmdClass);
					// clear the mask table for new command class
					NodeMask[free].ZWaveNodeMaskClear();
					// store the new node id
					StoreNodeMaskByte(nodeId, (byte)free, true);
				}
				else
					return false; // return with command class full
			}
			// Returns false only when the class is new and all 32 slots are taken.
			return true;	// return with success
		}
		#endregion
	}
}
