/*
 * Holds a named currency balance that is persisted as a Currency XML element carrying only its ID
 * and Stock; Store reads and writes every configured currency through Read and Write.
 */
using System;
using System.Xml;
using UnityEngine;

namespace Market {
    [Serializable]
    public class Currency : IXmlStorageable {

        [SerializeField]
        protected string m_id;

        [SerializeField]
        protected float m_stock;

        [SerializeField]
        protected string m_name;

        public Currency(string id, float stock, string name) {
            m_id = id;
            m_stock = stock;
            m_name = name;
        }

        public string Id {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name {
            get { return m_name; }
            set { m_name = value; }
        }

        public float Stock {
            get { return m_stock; }
            set { m_stock = value; }
        }

        /// <summary>
        /// Scans the Currency children of the given node and takes the Stock of the first one whose
        /// ID matches; with no match the current stock is kept. Name is neither written nor read.
        /// </summary>
        public void Read(XmlNode document) {
            foreach (XmlNode item in document.SelectNodes("Currency")) {
                if (item.Attributes["ID"].Value == Id) {
                    this.Stock = float.Parse(item.Attributes["Stock"].Value);
                    break;
                }
            }
        }

        public void Write(XmlWriter document) {
            document.WriteStartElement("Currency");
            document.WriteAttributeString("ID", Id);
            document.WriteAttributeString("Stock", Stock.ToString());
            document.WriteEndElement();
        }
    }
}
