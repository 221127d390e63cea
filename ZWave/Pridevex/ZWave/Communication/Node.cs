using System;

namespace Pridevex.ZWave.Communication
{
	#region Node Class

	public class Node
	{

		/// <summary> Node is listening enabled </summary>
		private const byte LISTENING_SUPPORT		= 0x80;


		/// <summary> the id of the node.</summary>
		private byte id;		
		/// <summary> the capability (bitfield).</summary>
		private byte capability;
		/// <summary> the security (bitfield)</summary>
		private byte security;
		/// <summary> the reserved byte (not used)</summary>
		private byte reserved;
		/// <summary> the node type</summary>
		private byte basic;
		/// <summary> the node type</summary>
		private byte generic;
		/// <summary> the node type</summary>
		private byte specific;
		/// <summary> if the node is a virtual node or a real node.</summary>
		private bool isVirtual;
		/// <summary> the supported command classes.</summary>
		private byte [] cmdClasses;
		
		#region Constructors
		public Node(	byte id, byte capability, byte security, 
			byte reserved, byte basic, byte generic, 
			byte specific) : 
			this (id, capability, security, reserved, 
			basic, generic, specific, null)
		{}

		public Node(	byte id, byte capability, byte security, 
			byte reserved, byte basic, byte generic, 
			byte specific, byte [] cmdCl) 
		{
			this.id					= id;				
			this.capability			= capability;
			this.security			= security;
			this.reserved			= reserved;
			this.basic				= basic;
			this.generic			= generic;
			this.specific			= specific;
			// The command class array is copied, so later changes to the caller's array do not
			// affect the node. A null array leaves SupportedCmdClasses null.
			if(cmdCl != null)
			{
				cmdClasses				= new byte[cmdCl.Length];
				cmdCl.CopyTo(cmdClasses, 0);
			}
		}

		public Node(	byte id, byte capability, byte security, 
			byte reserved, byte basic, byte generic, 
			byte specific, byte [] cmdCl, bool isVirtual) 
		{
			this.id					= id;				
			this.capability			= capability;
			this.security			= security;
			this.reserved			= reserved;
			this.basic				= basic;
			this.generic			= generic;
			this.specific			= specific;
			this.isVirtual			= isVirtual;
			if(cmdCl != null)
			{
				cmdClasses				= new byte[cmdCl.Length];
				cmdCl.CopyTo(cmdClasses, 0);
			}
		}
		#endregion Constructors

		
		#region Methods
		/// <summary>
		/// Return true if node is listening, false otherwise.
		/// </summary>
		/// <returns></returns>
		public bool IsNodeListening()
		{
			return (capability & LISTENING_SUPPORT) == 0 ? false : true;
		}
		#endregion Methods

		#region Properties
		public bool IsVirtual
		{
			set { isVirtual = value; }
			get { return isVirtual; }
		}
		#endregion Properties

		public override string ToString()
		{			
			return "Node. Id: " + id + " Type: " + basic + " Cap: " + capability + " Sec: " + security + " Res: " + reserved;
		}

		#region Properties	
		public byte [] SupportedCmdClasses
		{
			// Unlike the constructors, the setter stores the caller's array itself, not a copy.
			set { cmdClasses = value; }
			get { return cmdClasses; }
		}

		public byte Id
		{
			get { return id; }
		}

		public byte Capability
		{
			set { capability = value; }
			get { return capability; }
		}

		public byte Security
		{
			set { security = value; }
			get { return security; }
		}

		public byte Reserved
		{
			set { reserved = value; }
			get { return reserved; }
		}

		public byte Basic
		{
			set { basic = value; }
			get { return basic; }
		}

		public byte Generic
		{
			set { generic = value; }
			get { return generic; }
		}

		public byte Specific
		{
			set { specific = value; }
			get { return specific; }
		}

		#endregion Properties
	
	}

	#endregion
}
