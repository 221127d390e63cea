/*
 * Keeps a process-wide, in-memory record of association groups for each node. A static Hashtable
 * maps a byte node id to an AssociationItem whose Members list has one slot per group: slot i-1
 * holds the node byte array of group i, or null. SetGroupings sizes a node's list and empties it.
 * AddGroup fills one slot and grows the list when needed, and RemoveGroup nulls a slot.
 * SupportedGroupings, GetGroupings and GetNodes read counts, group numbers and members back from
 * the same table.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ZWavePCController
{
    public class Association
    {
        /// <summary>
        /// Static, so every Association instance shares one table; keys are boxed byte node ids,
        /// which is why every method takes the node id as a byte.
        /// </summary>
        public static Hashtable AssociationTable = new Hashtable();

        public struct AssociationItem
        {
            public ArrayList Members;
            
        }

        public Association()
        {
        }
        public byte SupportedGroupings(byte nodeId)
        {
            
            if (AssociationTable.ContainsKey(nodeId))
            {
                AssociationItem item = (AssociationItem)AssociationTable[nodeId];
                return (byte)(item.Members.Count);
            }
            return 0;
        }

        public byte[] GetGroupings(byte nodeId)
        {
            if (SupportedGroupings(nodeId) != 0)
            {
                AssociationItem item = (AssociationItem)AssociationTable[nodeId];
                byte[] grouping = new byte[item.Members.Count];
                // Group numbers count from 1 and empty slots still count, so a node with three
                // slots yields {1, 2, 3}.
                for (byte i = 1; i <= grouping.Length; i++)
                {
                    grouping[i - 1] = i;
                }
                
                return grouping;
            }
            return null;
        }

        /// <summary>
        /// Replaces any existing entry with empty slots, dropping members already stored; e.g.
        /// SetGroupings(5, 3) leaves node 5 with [null, null, null], so SupportedGroupings(5)
        /// returns 3.
        /// </summary>
        public void SetGroupings(byte nodeId, byte groupings)
        {

            AssociationItem item = new AssociationItem();
            item.Members = new ArrayList();
            
            for (int i = 0; i < groupings; i++)
            {
                item.Members.Add(null);
            }
 
            if (AssociationTable.ContainsKey(nodeId))
            {
                AssociationTable[nodeId]=item;
            }
            else
            {
                AssociationTable.Add(nodeId, item);
            }


        }

        public byte[] GetNodes(byte nodeId, byte groupNo)
        {
            if (AssociationTable.ContainsKey(nodeId))
            {
                AssociationItem item = (AssociationItem)AssociationTable[nodeId];
                // groupNo counts from 1; a group past the end of the list returns null, and so
                // does an empty slot.
                if (item.Members.Count >= groupNo)
                {
                    return (byte[])item.Members[groupNo - 1];
                }
            }
            return null;
        }

        public void AddGroup(byte nodeId, byte groupNumber, byte[] group)
        {
            if (!AssociationTable.ContainsKey(nodeId))
            {
                 AssociationItem item = new AssociationItem();
                 item.Members = new ArrayList(groupNumber);
                 for (int i = 0; i < groupNumber; i++)
                     item.Members.Add(null);
                // A new node's list has exactly groupNumber slots, so this holds for any
                // groupNumber of 1 or more and the group goes into the last slot.
                if (item.Members.Count >= groupNumber)
                {
                    item.Members[groupNumber - 1] = group;
                }
                AssociationTable.Add(nodeId, item);
            }
            else
            {
                 AssociationItem item = (AssociationItem)AssociationTable[nodeId];
                if (item.Members.Count >= groupNumber)
                {
                    item.Members[groupNumber - 1] =group;
                }
                else
                {
                    // Pads with nulls up to groupNumber slots, e.g. 2 slots and groupNumber 5 adds
                    // 3 nulls, then fills slot index 4.
                    item.Members.AddRange(new object[groupNumber - item.Members.Count]);
                    item.Members[groupNumber - 1] = group;
                }
                // Unboxing gave a copy of the struct, but its Members field points at the same
                // list, so storing it back keeps the table consistent.
                AssociationTable[nodeId] = item;
            }
        }

        /// <summary>
        /// Clears a group's member list; groupNumber counts from 1, as in AddGroup.
        /// </summary>
        public void RemoveGroup(byte nodeId, byte groupNumber)
        {
            if (AssociationTable.ContainsKey(nodeId))
            {
                AssociationItem item = (AssociationItem)AssociationTable[nodeId];
                if (item.Members.Count >= groupNumber)
                {
                    // The slot itself stays, so SupportedGroupings and GetGroupings report the
                    // same count afterwards.
                    item.Members[groupNumber - 1] = null;
                    AssociationTable[nodeId] = item;
                }
            }

        }
    }
}
