/*
 * Ticket for a powerup, identified by a PowerupIds value that Store.FindPowerup matches on, plus a
 * per-ticket array of multipliers.
 */
using System;
using UnityEngine;

namespace Market {
    [Serializable]
    public class PowerupTicket : Ticket {
        [SerializeField]
        protected PowerupIds m_powerId;

        [SerializeField]
        protected float[] m_multiplier;

        public PowerupTicket() {
        }

        /// <summary>
        /// Passes the starting quantity through to Ticket; the multiplier array reference is stored
        /// as given.
        /// </summary>
        public PowerupTicket(string id, string inapId, string name, string description, float quantity, PowerupIds pwrId, float[] multiplier)
            : base(id, inapId, name, description, quantity) {
            m_powerId = pwrId;
            m_multiplier = multiplier;
        }

        public float[] Multiplier {
            get { return m_multiplier; }
            set { m_multiplier = value; }
        }

        public PowerupIds PowerId {
            get { return m_powerId; }
            set { m_powerId = value; }
        }
    }
}
