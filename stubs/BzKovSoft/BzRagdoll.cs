// Stand-in for the BzKovSoft active-ragdoll asset's BzRagdoll: its two flags, kept as set.
using UnityEngine;

namespace BzKovSoft.ActiveRagdoll
{
    public class BzRagdoll : MonoBehaviour
    {
        public bool IsRagdolled { get; set; }

        public bool IsConnected { get; set; }
    }
}
