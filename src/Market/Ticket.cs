/*
 * Base item of the store: an id, an optional in-app product id, a name, a description, an owned
 * quantity and an equipped flag. Equality and hashing use only Id. Quantity and equipped state are
 * saved as a Ticket XML element. Reading them back goes through the Store singleton, so its give
 * and equip rules apply.
 */
using System;
using System.Xml;
using UnityEngine;

namespace Market {
    [Serializable]
    public class Ticket : IXmlStorageable {

        /// <summary>
        /// Has no SerializeField, so the inspector never sets it; its saved state comes only from
        /// the XML.
        /// </summary>
        protected bool m_equipped;
        [SerializeField]
        protected string m_id;
        [SerializeField]
        protected string m_idIAP;

        [SerializeField]
        protected string m_description;
        [SerializeField]
        protected string m_name;

        [SerializeField]
        protected float m_quantity;

        public Ticket() {
        }

        public Ticket(string id, string inapId, string name, string description, float quantity) {
            m_id = id;
            m_idIAP = inapId;
            m_quantity = quantity;
            m_description = description;
            m_name = name;
            m_equipped = false;
        }

        /// <summary>
        /// Two tickets with the same Id are equal even if they are of different subclasses.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is Ticket) {
                Ticket d = (Ticket)obj;
                return Id.Equals(d.Id);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }

        public virtual bool IsBought() {
            return this.Quantity > 0;
        }

        /// <summary>
        /// An empty IAP id marks a ticket that Store never maps and TransactionIAP never sends to
        /// OpenIAB.
        /// </summary>
        public bool IsIAP() {
            return m_idIAP.Length > 0;
        }

        public string Description {
            get { return m_description; }
            set { m_description = value; }
        }

        public bool Equipped {
            get { return m_equipped; }
            set { m_equipped = value; }
        }

        public string Id {
            get { return m_id; }
            set { m_id = value; }

        }

        public string IdIAP {
            get { return m_idIAP; }
            set { m_idIAP = value; }
        }

        public string Name {
            get { return m_name; }
            set { m_name = value; }
        }

        public float Quantity {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public void Read(XmlNode document) {
			bool euqipped = false;
			float quantity = 0.0f;
            foreach (XmlNode item in document.SelectNodes("Ticket")) {
                if (item.Attributes["ID"].Value == Id) {
                    euqipped = bool.Parse(item.Attributes["Equipped"].Value);
					quantity = float.Parse(item.Attributes["Quantity"].Value);
					break;
                }
            }
			// The saved quantity is added to the current one through Store.Give; a zero or missing
			// entry changes nothing.
			if(quantity != 0) Store.GetInstance().Give(this, quantity);
			// Store.Equip refuses tickets without quantity, so a saved Equipped flag on an empty
			// ticket is dropped; teams are routed through EquipTeam.
			if(euqipped) Store.GetInstance().Equip(this);
		}

		public void Write(XmlWriter document) {
            document.WriteStartElement("Ticket");
            document.WriteAttributeString("ID", Id);
            document.WriteAttributeString("Equipped", Equipped.ToString());
            document.WriteAttributeString("Quantity", Quantity.ToString());
			document.WriteEndElement();
		}
    }
}
