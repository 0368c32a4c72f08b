/*
 * Checks the version handshake and the config lock. A client joining a server that reports itself
 * locked takes the server's Force Server Config until it disconnects. In either role, a peer with
 * another version or without the plugin is refused, with a message naming the plugin, the expected
 * version and what the other side has.
 */
using BepInEx.Configuration;
using Xunit;

namespace OdinMounts.Tests
{
	public class ServerSyncTests
	{
		[Fact]
		public void AJoinedClientTakesALockedServersValuesUntilItLeaves()
		{
			ConfigEntry<bool> forceServerConfig = Loaded.Plugin.Config.Bind("General", "Force Server Config", true);
			ZNet.instance.m_isServer = false;
			forceServerConfig.Value = false;
			ZNetPeer locked = GameHost.Peer("0.1.3", "true");

			ZNet.instance.OnNewConnection(locked);
			Assert.Contains(locked, ZNet.instance.GetPeers());
			Assert.True(forceServerConfig.Value);
			ZNet.instance.Disconnect(locked);
			Assert.False(forceServerConfig.Value);

			forceServerConfig.Value = true;
			// A server that does not lock leaves the local value as it was set.
			ZNetPeer unlocked = GameHost.Peer("0.1.3", "false");
			ZNet.instance.OnNewConnection(unlocked);
			Assert.True(forceServerConfig.Value);
			ZNet.instance.Disconnect(unlocked);
		}

		[Fact]
		public void OtherVersionsAndAMissingPlugInAreRefusedBothWays()
		{
			_ = Loaded.Plugin;
			foreach (bool isServer in new[] { false, true })
			{
				ZNet.instance.m_isServer = isServer;
				foreach (string version in new[] { "0.1.2", "0.1.4", null })
				{
					ZNetPeer peer = GameHost.Peer(version, "true");
					ZNet.instance.OnNewConnection(peer);

					Assert.DoesNotContain(peer, ZNet.instance.GetPeers());
					Assert.Contains("OdinMounts", peer.m_refusal);
					Assert.Contains("0.1.3", peer.m_refusal);
					Assert.Contains((isServer ? "client" : "server") + (version == null ? " does not have it" : " runs " + version), peer.m_refusal);
				}
			}
			ZNet.instance.m_isServer = false;
		}
	}
}
