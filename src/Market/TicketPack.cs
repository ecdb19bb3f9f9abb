/*
 * Ticket that bundles other tickets; Store fills Items with its team, powerup and remove-ads
 * tickets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Market {
    [Serializable]
    public class TicketPack : Ticket {

        protected Ticket[] m_items;

        public TicketPack() {
        }

        public TicketPack(string id, string inapId, string name, string description, float quantity, IEnumerable<Ticket> items)
            : base(id, inapId, name, description, quantity) {
            SetItems(items);
        }

        public Ticket[] Items {
            get { return m_items; }
            set {
                SetItems(value);
            }
        }

        /// <summary>
        /// Walks the sequence twice, once to size the array and once to copy, so it must yield the
        /// same items both times; a null argument throws.
        /// </summary>
        public void SetItems(IEnumerable<Ticket> items) {
            int i = 0;
            foreach(Ticket item in items) {
                i++;
            }
            m_items = new Ticket[i];
            i = 0;
            foreach(Ticket item in items) {
               m_items[i++] = item;
            }
        }
    }
}
