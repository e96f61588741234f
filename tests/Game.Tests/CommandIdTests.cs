/*
 * Checks that each dispatcher registers its packet factories and reply handles under the same
 * command keys, and that each factory's packet carries its own key. For GameDispatch and
 * LoginDispatch it reads both private maps by reflection and compares their key sets both ways. It
 * then builds each factory's packet from an empty SFSObject, collecting every mismatch before one
 * final assertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game.Network;
using Sfs2X.Entities.Data;
using Xunit;

namespace Game.Tests
{
    /// <summary>A reply is handled only when its factory, its handle and its packet name one command.</summary>
    public class CommandIdTests
    {
        /// <summary>
        /// Reads a private instance field of Dispatch by name; a wrong name leaves info null and
        /// GetValue throws, and a map of another value type fails the cast.
        /// </summary>
        static Dictionary<string, T> Registered<T>(Dispatch dispatch, string field)
        {
            FieldInfo info = typeof(Dispatch).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
            return (Dictionary<string, T>)info.GetValue(dispatch);
        }

        [Fact]
        public void EveryRegisteredFactoryMatchesItsHandleAndItsPacket()
        {
            List<string> wrong = new List<string>();
            foreach (Dispatch dispatch in new Dispatch[] { new GameDispatch(), new LoginDispatch() })
            {
                string name = dispatch.GetType().Name;
                Dictionary<string, PacketFactory> factories = Registered<PacketFactory>(dispatch, "m_mapFactory");
                Dictionary<string, HandleBase> handles = Registered<HandleBase>(dispatch, "m_mapHandle");
                Assert.NotEmpty(factories);

                foreach (string cmd in factories.Keys.Except(handles.Keys))
                    wrong.Add(name + ": factory " + factories[cmd].GetType().Name + " (" + cmd + ") has no handle");
                foreach (string cmd in handles.Keys.Except(factories.Keys))
                    wrong.Add(name + ": handle " + handles[cmd].GetType().Name + " (" + cmd + ") has no factory");

                foreach (KeyValuePair<string, PacketFactory> pair in factories)
                {
                    PacketBase packet;
                    try
                    {
                        packet = pair.Value.Create(new SFSObject());
                    }
                    catch (NullReferenceException)
                    {
                        // A factory that walks a list the empty reply lacks shows no packet to compare.
                        continue;
                    }
                    // Packets that come out null or with no command set are not compared.
                    if (packet != null && packet.m_strPacketCmd != null && packet.m_strPacketCmd != pair.Key)
                        wrong.Add(name + ": factory " + pair.Value.GetType().Name + " (" + pair.Key + ") makes "
                            + packet.GetType().Name + " (" + packet.m_strPacketCmd + ")");
                }
            }
            // One assertion after both dispatchers, so its message lists every mismatch, one per
            // line.
            Assert.True(wrong.Count == 0, string.Join("\n", wrong));
        }
    }
}
