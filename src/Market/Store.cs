/*
 * Owns the persistent inventory: currencies, team, powerup, remove-ads and unlock-all tickets, and
 * the last gift date. On the first instance's Awake it builds one ticket list and loads the saved
 * XML file. It then makes sure the default team is owned and sets it as both player team and
 * opponent. Transactions run through Buy, which saves the file when one succeeds. Give, Take,
 * Equip and Unequip change quantities and flags directly. In Start it maps in-app SKUs and
 * initializes OpenIAB, consuming each successful purchase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OnePF;
using UnityEngine;

namespace Market {
    public class Store : MonoBehaviour {

        /// <summary>
        /// Set before Initialize runs, because Ticket.Read calls back into GetInstance while the
        /// file is loaded.
        /// </summary>
        private static Store s_instance;
        [SerializeField]
        private string m_applicationKey;
        [SerializeField]
        private string m_filePath;
        [SerializeField]
        private string m_key;

        [SerializeField]
        private Currency[] m_currencies;
        [SerializeField]
        private TeamTicket[] m_teamList;
        [SerializeField]
        private PowerupTicket[] m_powerups;

        [SerializeField]
        private TicketPack m_unlockall;
        [SerializeField]
        private Ticket m_removeAds;

        /// <summary>
        /// Every ticket searched by the Find methods and saved: teams, powerups, remove-ads and the
        /// unlock-all pack, in that order.
        /// </summary>
        private List<Ticket> m_tickets;
        private DateTime m_receivedCoinsDate;


        private TeamTicket m_oponent;
        private TeamTicket m_team;
        [SerializeField]
        private TeamIds m_defaultTeam;

        /// <summary>
        /// Set only at the end of Initialize; Save does nothing before that, so a duplicate store
        /// destroyed in Awake cannot overwrite the file from OnDestroy.
        /// </summary>
        private bool m_initialized;

        private void Awake() {
            if (s_instance == null) {
                s_instance = this;
                DontDestroyOnLoad(gameObject);
                Initialize();
            } else {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Returns true as soon as the transaction has been started, not when it succeeds; success
        /// is reported later through the Success event, which saves the store.
        /// </summary>
        public bool Buy(ITransaction transaction) {
            if (transaction == null)
                return false;

            if (transaction.Ticket == null)
                return false;

            transaction.Success += TransactionCompleted;
            transaction.Fail += TransactionRejected;

            transaction.Excecute();

            return true;
        }

        public bool Enough(Currency exchange, float quantity) {
            if (exchange == null)
                return false;

            if (exchange.Stock < quantity)
                return false;

            return true;
        }

        public bool Equip(Ticket t) {
            if (t == null)
                return false;

            // Tickets with no quantity cannot be equipped.
            if (t.Quantity <= 0)
                return false;

            // Si es un equipo
            if (t is TeamTicket) {
                // Teams go through EquipTeam so any other equipped player team is unequipped
                // first.
                EquipTeam((t as TeamTicket).TeamId);
            } else {
                t.Equipped = true;
            }
            return true;
        }

        /// <summary>
        /// Unequips whichever other team is currently the opponent and clears its flag, then marks
        /// this one. Example: if Team A is the opponent and Team B is passed, A ends with Equipped
        /// and Oponent false, and B ends with both true.
        /// </summary>
        public bool EquipOponent(TeamTicket team) {
            if (team == null)
                return false;

            foreach (Ticket item in m_tickets) {
                if (item is TeamTicket) {
                    TeamTicket otherTeam = (TeamTicket)item;
                    if (otherTeam.Equipped && otherTeam.Oponent) {
                        if (Unequip(otherTeam))
                            otherTeam.Oponent = false;
                    }
                }
            }
            team.Equipped = true;
            team.Oponent = true;
            m_oponent = team;
            return true;
        }

        public bool EquipOponent(TeamIds id) {
            return EquipOponent(FindTeam(id));
        }

        public bool EquipTeam(TeamTicket team) {
            if (team == null)
                return false;

            foreach (Ticket item in m_tickets) {
                if (item is TeamTicket) {
                    TeamTicket otherTeam = (TeamTicket)item;
                    // Only player-side teams are unequipped; the current opponent keeps its flags.
                    if (otherTeam.Equipped && !otherTeam.Oponent) {
                        Unequip(otherTeam);
                    }
                }
            }
            team.Equipped = true;
            m_team = team;
            return true;
        }

        public bool EquipTeam(TeamIds id) {
            return EquipTeam(FindTeam(id));
        }

        public Currency FindCurrency(string id) {
            foreach (Currency item in m_currencies) {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public PowerupTicket FindPowerup(PowerupIds id) {
            foreach (Ticket item in m_tickets) {
                if (item is PowerupTicket) {
                    PowerupTicket powerup = (PowerupTicket)item;
                    if (powerup.PowerId == id)
                        return powerup;
                }
            }
            return null;
        }

        public TeamTicket FindTeam(TeamIds id) {
            foreach (Ticket item in m_tickets) {
                TeamTicket team = item as TeamTicket;
                if (team != null) {
                    if (team.TeamId == id)
                        return team;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null both when nothing has the id and when the match is a different ticket type.
        /// </summary>
        public T FindTicket<T>(string id) where T : Ticket {
            Ticket t = FindTicket(id);
            if (t is T)
                return (T)t;
            return null;
        }

        public Ticket FindTicket(string id) {
            foreach (Ticket item in m_tickets) {
                if (item.Id == id)
                    return item;
            }
            return null;
        }

        public static Store GetInstance() {
            return s_instance;
        }

        /// <summary>
        /// Adds any amount, including zero or a negative one, with no range check.
        /// </summary>
        public bool Give(Currency c, float quantity) {
            if (c == null)
                return false;

            c.Stock += quantity;

            return true;
        }

        public bool Give(Ticket ticket, float quantity) {
            if (ticket == null)
                return false;

            // Zero counts as a refused grant, which also keeps TransactionGift from raising
            // Success.
            if (quantity == 0)
                return false;

            ticket.Quantity += quantity;

            return true;
        }

        /// <summary>
        /// Tickets are searched before currencies, so an id used by both resolves to the ticket.
        /// </summary>
        public bool Give(string id, float quantity) {
            var t = FindTicket(id);
            if (t != null) {
                return Give(t, quantity);
            } else {
                var c = FindCurrency(id);
                if (c != null)
                    return Give(c, quantity);
            }
            return false;
        }

        /// <summary>
        /// Consumes the purchase through OpenIAB and then notifies the IxviRo service.
        /// </summary>
        private void IAP_PurchaseSucceded(Purchase obj) {
            OpenIAB.consumeProduct(obj);
            AlbeTix.IxviRo.IxviRo.GetInstance().OnPurchaseCompleted();
        }

        private void Initialize() {
            m_tickets = new List<Ticket>();
            // The unlock-all pack gets its own list of the same team, powerup and remove-ads
            // tickets, so its Items never include itself.
            m_tickets.AddRange(m_teamList);
            m_tickets.AddRange(m_powerups);
            m_tickets.Add(m_removeAds);

            List<Ticket> l = new List<Ticket>();
            l.AddRange(m_teamList);
            l.AddRange(m_powerups);
            l.Add(m_removeAds);
            m_unlockall.Items = l.ToArray();
            m_tickets.Add(m_unlockall);

            m_receivedCoinsDate = DateTime.Now;
            // Must follow building m_tickets, because reading applies saved values to those
            // tickets through Give and Equip.
            Read();

            TeamTicket team = FindTeam(m_defaultTeam);
            // Makes sure the default team is owned even on a first run with no save file, giving
            // it a quantity of 1.
            if (!team.IsBought()) {
                Give(team, 1);
            }

            // Assigns the fields directly instead of through EquipTeam, so Equipped flags loaded
            // from the file are left as they are.
            m_team = team;
            m_oponent = team;

            m_initialized = true;
        }

        public bool IsEquipped(Ticket t) {
            if (t == null)
                return false;

            if (t.Quantity <= 0)
                return false;

            return t.Equipped;
        }

        /// <summary>
        /// Saves the inventory when the store is destroyed, after unbinding the billing service.
        /// </summary>
        private void OnDestroy() {
            OpenIAB.unbindService();
            Save();
        }

        private void OnDisable() {
            IAPListener.GetInstance().Terminate();
        }

        private void OnEnable() {
            IAPListener.Instance();
        }

        /// <summary>
        /// Consumes every purchase in the queried inventory.
        /// </summary>
        private void QueryInventorySucceded(Inventory obj) {
            foreach (var item in obj.GetAllPurchases()) {
                OpenIAB.consumeProduct(item);
            }
        }

        private void Read() {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try {
                document.Load(Path.Combine(Application.persistentDataPath, m_filePath));
            } catch {
                return;
            }
            XmlNode store = document.SelectSingleNode("Store");

            if (store.Attributes["Key"] != null) {
                // A file whose Key differs from m_key is ignored entirely.
                if (store.Attributes["Key"].Value == m_key) {
                    XmlNode gift = store.SelectSingleNode("Gift");
                    m_receivedCoinsDate = DateTime.Parse(gift.Attributes["Date"].Value);
                    foreach (Currency item in this.m_currencies) {
                        item.Read(store);
                    }

                    foreach (Ticket item in m_tickets) {
                        item.Read(store);
                    }
                }
            }
        }

        public void Save() {
            if (m_initialized) {
            XmlWriter document = XmlWriter.Create(Path.Combine(Application.persistentDataPath, m_filePath));

            document.WriteStartDocument();
            document.WriteStartElement("Store");
            document.WriteAttributeString("Key", m_key);

            // Gift
            document.WriteStartElement("Gift");
            document.WriteAttributeString("Date", m_receivedCoinsDate.ToString());
            document.WriteEndElement();

            foreach (Currency item in m_currencies) {
                item.Write(document);
            }

            foreach (Ticket item in m_tickets) {
                item.Write(document);
            }

            document.WriteEndElement();

            document.WriteEndDocument();
            document.Close();
            }
        }

        private void Start() {
            
            // Start runs after OnEnable, so IAPListener already exists when this handler is
            // attached.
            IAPListener.GetInstance().PurchaseSucceded += IAP_PurchaseSucceded;

            foreach (var item in m_tickets) {
                // Only tickets with a non-empty IAP id get a SKU mapping, using the same id for
                // the Google store.
                if (item.IsIAP()) {
                    OpenIAB.mapSku(item.IdIAP, OpenIAB_Android.STORE_GOOGLE, item.IdIAP);
                }
            }

            // Purchase signatures are not verified and no store keys are supplied; the store is
            // chosen by installer first, then best fit.
            OpenIAB.init(new Options {
                verifyMode = OptionsVerifyMode.VERIFY_SKIP,
                storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT,
                storeKeys = new Dictionary<string, string>(),
            });
        }

        public bool Take(Currency exchange, float quantity) {
            if (exchange != null) {
                if (quantity == 0)
                    return false;

                // Fails when the balance is below quantity; a balance exactly equal is allowed and
                // leaves zero.
                if (Enough(exchange, quantity)) {
                    exchange.Stock -= quantity;
                    return true;
                }
            }
            return false;
        }

        public bool Take(Ticket ticket, float quantity) {
            if (ticket == null)
                return false;

            if (quantity == 0)
                return false;

            if (ticket.Quantity < quantity)
                return false;

            ticket.Quantity -= quantity;
            // Example: an equipped ticket with quantity 1 taken by 1 drops to 0 and is unequipped,
            // so IsEquipped stays consistent.
            if (ticket.Quantity <= 0 && ticket.Equipped) {
                Unequip(ticket);
            }
            return true;
        }

        /// <summary>
        /// Saves after every successful transaction started through Buy.
        /// </summary>
        private void TransactionCompleted(ITransaction transaction) {
            Save();
        }

        private void TransactionRejected(ITransaction transaction) {
        }

        public bool Unequip(Ticket t) {
            if (t == null)
                return false;

            // Returns false for a ticket that is already unequipped, which EquipOponent uses to
            // decide whether to clear the Oponent flag.
            if (!t.Equipped)
                return false;

            t.Equipped = false;
            return true;
        }

        private void Update() {
        }

        public TeamTicket Oponent {
            get { return m_oponent; }
            // Setting goes through EquipOponent so the previous opponent is unequipped; a null
            // value changes nothing.
            set { EquipOponent(value); }
        }

        public DateTime ReceivedGiftDate {
            get { return m_receivedCoinsDate; }
        }

        public Ticket RemoveAds {
            get { return m_removeAds; }
        }

        public TeamTicket Team {
            get { return m_team; }
            // Same for the player team, via EquipTeam.
            set { EquipTeam(value); }
        }

        public TicketPack UnlockAll {
            get { return m_unlockall; }
        }
    }
}
