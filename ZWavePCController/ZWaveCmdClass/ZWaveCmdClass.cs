using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ZWaveCmdClass.ZW_cmd_classes
{
    /// <summary>
    /// Catalogue of command classes and their commands, read from ZWaveCmdClass.xml beside the
    /// program. The file holds &lt;cmd_class key name help&gt; elements with &lt;cmd key name&gt;
    /// children; keys are hex ("0x20"). System commands are in the same file, so
    /// XMLsysCmdFile names it too.
    /// </summary>
    public class ZWaveCmdClass
    {
        /// <summary>
        /// One command class: its name (the class combo text), a help text (tooltip) and its
        /// commands keyed by the boxed command byte.
        /// </summary>
        public class ZWaveClass
        {
            public string cmdClassName;
            public string cmdClassHelp;
            public Hashtable cmd = new Hashtable();
        }

        /// <summary>
        /// One command of a class.
        /// </summary>
        public class ZWaveCmd
        {
            public string cmdName;
        }

        public string XMLcmdClassFile;
        public string XMLsysCmdFile;
        private SortedList classes = new SortedList();

        /// <summary>
        /// Sets both file paths (absolute) to ZWaveCmdClass.xml in the program's folder.
        /// </summary>
        public ZWaveCmdClass()
        {
            XMLcmdClassFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZWaveCmdClass.xml");
            XMLsysCmdFile = XMLcmdClassFile;
        }

        /// <summary>
        /// Loads the XML file. Returns 0 on success and 0xFF when the file is missing, cannot be
        /// read or lists no class.
        /// </summary>
        public int CmdClassInit()
        {
            classes.Clear();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(XMLcmdClassFile);
                foreach (XmlElement c in doc.SelectNodes("/cmd_classes/cmd_class"))
                {
                    ZWaveClass cls = new ZWaveClass();
                    cls.cmdClassName = c.GetAttribute("name");
                    cls.cmdClassHelp = c.GetAttribute("help");
                    foreach (XmlElement m in c.SelectNodes("cmd"))
                    {
                        ZWaveCmd cmd = new ZWaveCmd();
                        cmd.cmdName = m.GetAttribute("name");
                        cls.cmd[Convert.ToByte(m.GetAttribute("key"), 16)] = cmd;
                    }
                    classes[Convert.ToByte(c.GetAttribute("key"), 16)] = cls;
                }
            }
            catch (Exception)
            {
                classes.Clear();
            }
            return classes.Count == 0 ? 0xFF : 0;
        }

        /// <summary>
        /// Returns the class numbers as boxed bytes in ascending order.
        /// </summary>
        public ArrayList GetClssKeys()
        {
            return new ArrayList(classes.Keys);
        }

        /// <summary>
        /// Returns the class; an unknown class gets a placeholder named by its hex number with no
        /// commands.
        /// </summary>
        public ZWaveClass _GetClass(byte cmdClass)
        {
            ZWaveClass cls = (ZWaveClass)classes[cmdClass];
            if (cls == null)
            {
                cls = new ZWaveClass();
                cls.cmdClassName = "0x" + cmdClass.ToString("X2");
                cls.cmdClassHelp = cls.cmdClassName;
            }
            return cls;
        }

        /// <summary>
        /// Returns the command; an unknown one gets a placeholder named by its hex number.
        /// </summary>
        public ZWaveCmd _GetCmd(byte cmdClass, byte cmd)
        {
            ZWaveCmd c = (ZWaveCmd)_GetClass(cmdClass).cmd[cmd];
            if (c == null)
            {
                c = new ZWaveCmd();
                c.cmdName = "0x" + cmd.ToString("X2");
            }
            return c;
        }
    }
}
