/*
 * Ticket for a team, matched by its TeamIds value; the Oponent flag marks the ticket Store
 * currently uses as opponent.
 */
using System;
using UnityEngine;

namespace Market {
    [Serializable]
    public class TeamTicket : Ticket {

        /// <summary>
        /// Neither Unity-serialized nor written to the XML, so it starts false on every load.
        /// </summary>
        protected bool m_oponent;
        [SerializeField]
        protected TeamIds m_teamId;

        public TeamTicket() {
        }


        public TeamTicket(string id, string inapId, float price, string name, string description, TeamIds team)
            : base(id, inapId, name, description, 0f) {
            m_teamId = team;
            m_oponent = false;
        }
        public bool Oponent
        {
            get { return m_oponent; }
            set { m_oponent = value; }
        }

        public TeamIds TeamId {
            get { return m_teamId; }
        }
    }
}
