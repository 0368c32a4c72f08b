/*
 * A station that collects allowed trophies into a networked queue and, once enough are queued,
 * consumes them and later spawns one output item. Players feed it through switches: OnAddTrophy
 * removes one trophy from the user's inventory and sends RPC_AddTrophy, and the owner appends the
 * name to a queue stored in the ZDO. A repeating UpdateConverter registers the handlers once the
 * ZDO exists and refreshes the visuals on every peer. On the owner, it starts processing when the
 * queue is full and finishes after the set duration, measured from a start time stored in ticks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace OdinMounts
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class TrophyConverter : MonoBehaviour, IHasHoverMenuExtended
	{
		[Header("Conversion Settings")]
		public ItemDrop m_outputItem;
		public Transform m_outputPoint;

		[Header("Visual Effects (Internal GameObjects)")]
		public GameObject m_trophyAddedEffect;
		public GameObject m_produceEffect;
		public GameObject m_spawnItemEffect;

		[Header("Animation")]
		public List<Animator> m_animators = new List<Animator>();

		public GameObject m_processingObject;
		public List<Switch> m_addTrophySwitches = new List<Switch>();

		public string m_name = "Trophy Converter";
		public string m_addTrophyTooltip = "$piece_smelter_additem";

		/// <summary>
		/// Trophies consumed per conversion, which is also the queue cap checked before a new
		/// trophy is accepted.
		/// </summary>
		public int m_trophiesRequired = 30;
		/// <summary>
		/// Conversion time in seconds, measured against network time.
		/// </summary>
		public float m_conversionDurationSeconds = 300f;
		public List<ItemDrop> m_allowedTrophies = new List<ItemDrop>();

		/// <summary>
		/// Hashed ZDO keys. The queue keeps its length under queued and its entries under item0,
		/// item1 and so on.
		/// </summary>
		private static readonly int ZDO_IsProcessing = "IsProcessing".GetStableHashCode();
		private static readonly int ZDO_ProcessingStartTime = "ProcessingStartTime".GetStableHashCode();
		private static readonly int ZDO_Queued = "queued".GetStableHashCode();

		private ZNetView m_nview;
		private StringBuilder m_sb = new StringBuilder();
		/// <summary>
		/// Set once the RPC and switch handlers are registered; the visuals and hover text wait on
		/// it.
		/// </summary>
		private bool m_isInitialized = false;

		private void Awake()
		{
			// The network view is looked up on a parent, so the converter can sit on a child
			// object of the piece.
			m_nview = GetComponentInParent<ZNetView>();
			InvokeRepeating(nameof(UpdateConverter), 2f, 2f);
		}
		private void OneTimeInitialization()
		{
			UpdateStateVisuals();

			if (m_addTrophySwitches != null && m_addTrophySwitches.Count > 0)
			{
				foreach (var sw in m_addTrophySwitches)
				{
					if (sw != null)
					{
						sw.m_onUse += OnAddTrophy;
						sw.m_onHover = OnHoverAddTrophy;
					}
				}
			}

			m_nview.Register<string>("RPC_AddTrophy", RPC_AddTrophy);

			m_isInitialized = true;
		}

		private void UpdateConverter()
		{
			if (!m_nview.IsValid()) return;

			// Initialization waits until the ZDO exists and retries every 2 seconds, so the RPC is
			// registered only on a live view.
			if (!m_isInitialized)
			{
				if (m_nview.GetZDO() != null)
				{
					OneTimeInitialization();
				}
				else
				{
					return;
				}
			}

			UpdateStateVisuals();

			if (m_nview.IsOwner())
			{
				if (IsProcessing())
				{
					// A zero start would count from DateTime year one and finish at once, so the
					// owner waits instead.
					long startTicks = m_nview.GetZDO().GetLong(ZDO_ProcessingStartTime, 0L);
					if (startTicks == 0L) return;

					DateTime startTime = new DateTime(startTicks);
					// Example: with a start at 1000 s network time and the default 300 s duration,
					// processing finishes on the first poll at or after 1300 s, up to 2 s late.
					double secondsPassed = (ZNet.instance.GetTime() - startTime).TotalSeconds;

					if (secondsPassed >= m_conversionDurationSeconds)
					{
						FinishProcessing();
					}
				}
				else
				{
					if (GetQueueSize() >= m_trophiesRequired)
					{
						StartProcessing();
					}
				}
			}
		}

		private void UpdateStateVisuals()
		{
			if (!m_nview.IsValid() || !m_isInitialized) return;

			try
			{
				bool isProcessing = IsProcessing();

				if (m_processingObject != null)
				{
					m_processingObject.SetActive(isProcessing);
				}

				if (m_animators != null)
				{
					foreach (Animator animator in m_animators)
					{
						if (animator != null)
						{
							animator.SetBool("active", isProcessing);
						}
					}
				}
			}
			catch (Exception) { }
		}
		private void TriggerEffect(GameObject effectObject)
		{
			if (effectObject != null)
			{
				// The effect is a copy of a template child placed at the template's world pose and
				// parented here, then enabled.
				GameObject effect = UnityEngine.Object.Instantiate(effectObject, effectObject.transform.position, effectObject.transform.rotation, transform);
				effect.SetActive(true);
			}
		}
		private void StartProcessing()
		{
			// Each pass removes the front entry, so m_trophiesRequired entries are dropped before
			// the flags are written, and any extra entries stay queued.
			for (int i = 0; i < m_trophiesRequired; i++) RemoveOneItem();

			m_nview.GetZDO().Set(ZDO_IsProcessing, true);
			// The start time is stored as the DateTime ticks of network time.
			m_nview.GetZDO().Set(ZDO_ProcessingStartTime, ZNet.instance.GetTime().Ticks);
		}

		private void FinishProcessing()
		{
			SpawnOutput();

			// Clearing both values returns the converter to collecting; the queue was already
			// reduced when processing started.
			m_nview.GetZDO().Set(ZDO_IsProcessing, false);
			m_nview.GetZDO().Set(ZDO_ProcessingStartTime, 0L);
		}

		private void SpawnOutput()
		{
			if (m_outputItem != null)
			{
				TriggerEffect(m_produceEffect);
				TriggerEffect(m_spawnItemEffect);

				// The output is spawned at m_outputPoint, which must be assigned whenever
				// m_outputItem is set.
				Instantiate(m_outputItem.gameObject, m_outputPoint.position, m_outputPoint.rotation);
			}
		}
		private void RPC_AddTrophy(long sender, string name)
		{
			// Only the owner writes the queue, so every queue write comes from one peer.
			if (!m_nview.IsOwner()) return;

			// Names that do not match an allowed trophy's prefab name are dropped without effect.
			if (IsTrophyAllowed(name))
			{
				QueueItem(name);
				TriggerEffect(m_trophyAddedEffect);
			}
		}

		/// <summary>
		/// Compares the name against the allowed trophies' object names with an exact,
		/// case-sensitive match.
		/// </summary>
		private bool IsTrophyAllowed(string itemName)
			=> m_allowedTrophies.Any(trophy => trophy.gameObject.name == itemName);
		private bool IsProcessing()
			=> m_nview.IsValid() && m_nview.GetZDO() != null && m_nview.GetZDO().GetBool(ZDO_IsProcessing, false);
		private bool OnAddTrophy(Switch sw, Humanoid user, ItemDrop.ItemData item)
		{
			if (IsProcessing())
			{
				user.Message(MessageHud.MessageType.TopLeft, "The converter is already running.");
				return false;
			}

			// New trophies are refused once the queue is full, and the owner's next poll starts
			// processing.
			if (GetQueueSize() >= m_trophiesRequired)
			{
				user.Message(MessageHud.MessageType.TopLeft, "Maximum number of trophies reached. The process will begin shortly.");
				return false;
			}

			// When called with no item, it picks the first allowed trophy, in list order, found in
			// the user's inventory by its shared name.
			if (item == null)
			{
				foreach (ItemDrop trophy in m_allowedTrophies)
				{
					ItemDrop.ItemData itemData = user.GetInventory().GetItem(trophy.m_itemData.m_shared.m_name);
					if (itemData != null)
					{
						item = itemData;
						break;
					}
				}
			}

			if (item == null)
			{
				user.Message(MessageHud.MessageType.TopLeft, "You don't have any compatible trophies.");
				return false;
			}

			if (!IsTrophyAllowed(item.m_dropPrefab.name))
			{
				user.Message(MessageHud.MessageType.TopLeft, "$msg_wontwork");
				return false;
			}

			// One trophy is removed locally before the RPC is sent, and the owner then checks the
			// name again before queueing it.
			user.GetInventory().RemoveItem(item, 1);
			m_nview.InvokeRPC("RPC_AddTrophy", item.m_dropPrefab.name);

			return true;
		}

		private string OnHoverAddTrophy()
		{
			if (!m_isInitialized) return "Initializing...";

			m_sb.Clear();

			if (IsProcessing())
			{
				long startTicks = m_nview.GetZDO().GetLong(ZDO_ProcessingStartTime, 0L);
				DateTime startTime = new DateTime(startTicks);
				// Remaining time is clamped at zero until the owner finishes and is shown as
				// minutes:seconds, so 125 s left gives 02:05.
				double secondsPassed = (ZNet.instance.GetTime() - startTime).TotalSeconds;
				double secondsLeft = m_conversionDurationSeconds - secondsPassed;

				if (secondsLeft < 0) secondsLeft = 0;

				TimeSpan timeSpan = TimeSpan.FromSeconds(secondsLeft);
				string timeString = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);

				m_sb.Append($"{m_name} (Processing...)\n<color=yellow>Time remaining: {timeString}</color>");
			}
			else
			{
				int queueSize = GetQueueSize();
				// Example: 12 queued out of 30 shows "Trophy Converter (12/30)".
				m_sb.Append(string.Format("{0} ({1}/{2})", m_name, queueSize, m_trophiesRequired));
				m_sb.Append("\n[<color=yellow><b>$KEY_Use</b></color>] Add Trophy");
			}

			return Localization.instance.Localize(m_sb.ToString());
		}
		/// <summary>
		/// Queue length read from the ZDO, or 0 when the view or its ZDO is missing.
		/// </summary>
		private int GetQueueSize()
			=> m_nview.IsValid() && m_nview.GetZDO() != null ? m_nview.GetZDO().GetInt(ZDO_Queued, 0) : 0;
		private void QueueItem(string name)
		{
			int queueSize = GetQueueSize();

			// Appends at index queued: with 3 queued, the name goes to item3 and queued becomes 4.
			m_nview.GetZDO().Set(("item" + queueSize.ToString()).GetStableHashCode(), name);
			m_nview.GetZDO().Set(ZDO_Queued, queueSize + 1, false);
		}
		private void RemoveOneItem()
		{
			int queueSize = GetQueueSize();
			if (queueSize == 0) return;

			// Shifts every entry down one slot, dropping item0. Example: with queued 3, item1 is
			// copied to item0 and item2 to item1, then queued becomes 2, and item2 keeps its old
			// value past the new length.
			for (int i = 0; i < queueSize - 1; i++)
			{
				string name = m_nview.GetZDO().GetString(("item" + (i + 1).ToString()).GetStableHashCode(), "");
				m_nview.GetZDO().Set(("item" + i.ToString()).GetStableHashCode(), name);
			}
			m_nview.GetZDO().Set(ZDO_Queued, queueSize - 1, false);
		}
		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool CanUseItems(Player player, Switch switchRef, bool sendErrorMessage = true) => false;
		/// <summary>
		/// Lists the allowed trophies' shared names and returns true when at least one is
		/// configured.
		/// </summary>
		public bool TryGetItems(Player player, Switch switchRef, out List<string> items)
		{
			items = m_allowedTrophies.Select(trophy => trophy.m_itemData.m_shared.m_name).ToList();
			return items.Count > 0;
		}
	}
}
