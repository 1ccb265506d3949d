/*
 * Supplies a dynamic table with user rows, each a CheckableDictionary keyed by zid, and reports
 * selection as sets of zids. Rows live in userZids for order and usersByZid for data: Init and
 * AddUsers append, RemoveUser deletes, and FilterByName and PermanentFilter rebuild both from
 * preFilterUsers, a snapshot taken on first use. Adding, pre-selecting and name filtering all end
 * in FireUsersAddedEvent, which raises usersAddedToDataSource and then tells the table to
 * initialize the first time and refresh later. The selection handlers store the table's index set
 * and map each index through GetApplicationCellIndex to a zid.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI;
using UnityEngine;
using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.UserList
{
    public class UserListDataSource : DynamicTableDataSource
    {
        /// <summary>
        /// Returns true to keep a user; it receives the zid and the user's dictionary.
        /// </summary>
        public delegate bool KeepUserFilterHandler (string zid,CheckableDictionary userDictionary);

        public delegate void UserSelectionEvent(HashSet<string> zids);
        private UserSelectionEvent userSelected;
        private UserSelectionEvent userDeselected;
        private UserSelectionEvent maxSelection;

        public const string ZidKey = "zid";
        public const string PortraitUrlKey = "portrait_url";
        public const string NameKey = "name";

        [SerializeField] private string cellPrefabName;
        [SerializeField] private UIScrollView uiScrollView;
        [SerializeField] private float cellBufferRatio;
        [SerializeField] private float topCellPositionNudge;

        /// <summary>
        /// Display order; cell data for index n is usersByZid[userZids[n]].
        /// </summary>
        private List<string> userZids;
        private Dictionary<string, CheckableDictionary> usersByZid;
        private Dictionary<string, string> userNamesByZid;
        /// <summary>
        /// Snapshot of all users except pre-selected ones, filled once by PopulateUsers; name
        /// filtering always starts from it, and PermanentFilter narrows it for good.
        /// </summary>
        private List<CheckableDictionary> preFilterUsers;
        private List<string> preSelectedUserZids;
        /// <summary>
        /// The very set last passed to a select or deselect handler, held by reference.
        /// </summary>
        private HashSet<int> selectedUserIndices;
        /// <summary>
        /// Set by the first FireUsersAddedEvent and never cleared afterwards.
        /// </summary>
        private bool isInitialized;

        public event UserSelectionEvent usersSelected
        {
            add
            {
                userSelected += value;
            }
            remove
            {
                userSelected -= value;
            }
        }

        public event UserSelectionEvent usersDeselected
        {
            add
            {
                userDeselected += value;
            }

            remove
            {
                userDeselected -= value;
            }
        }

        public event UserSelectionEvent maxUsersSelected
        {
            add
            {
                maxSelection += value;
            }

            remove
            {
                maxSelection -= value;
            }
        }

        /// <summary>
        /// Raised on each FireUsersAddedEvent before the table is told to initialize or refresh, so
        /// handlers such as filters can change the rows first.
        /// </summary>
        public event DataSourceInitializedHandler usersAddedToDataSource;

        public void Awake()
        {
        }

        public override bool IsInitialized()
        {
            return isInitialized;
        }

        public override CheckableDictionary GetTableCellDataAtIndex(int index)
        {
            return usersByZid[userZids[index]];
        }

        public override int GetCellCount()
        {
            return userZids == null ? 0 : userZids.Count;
        }

        public override string GetCellPrefabName()
        {
            return cellPrefabName;
        }

        public override UIScrollView GetScrollView()
        {
            return uiScrollView;
        }

        public override float GetCellBufferRatio()
        {
            return cellBufferRatio;
        }

        public override float GetFirstCellPositionNudge()
        {
            return topCellPositionNudge;
        }
        
        public void Init(List<CheckableDictionary> users)
        {
            // AddUsers has already fired the added event, initializing or refreshing the table,
            // before InitializeDataSource runs.
            AddUsers(users, false);
            InitializeDataSource();
        }

        protected void FireUsersAddedEvent()
        {
            // The old value decides the notice: the first call reports initialized, and every
            // later one asks for a refresh.
            var oldIsInitialized = isInitialized;
            isInitialized = true;
            if (usersAddedToDataSource != null)
            {
                usersAddedToDataSource(this);
            }
            if (!oldIsInitialized)
            {
                NotifyInitialized();
            }
            else
            {
                NotifyShouldRefresh();
            }
        }

        /// <summary>
        /// Pre-selected zids are left out only if this runs before the snapshot is first built;
        /// after that PopulateUsers returns at once and the rows are simply reset to the existing
        /// snapshot.
        /// </summary>
        public void AddPreSelection(List<string> zids)
        {
            preSelectedUserZids = zids;
            PopulateUsers();
            SetUsers(preFilterUsers);

            FireUsersAddedEvent(); 
        }

        private void AddUsers(List<CheckableDictionary> users, bool notifyRefresh)
        {
            // concat users to the list
            if (userZids == null)
            {
                userZids = new List<string>();
            }

            if (usersByZid == null)
            {
                usersByZid = new Dictionary<string, CheckableDictionary>();
            }

            // New zids are appended to a copy, and the field is swapped only after the loop.
            List<string> _userZids = new List<string>(userZids);

            // take zids and make them a summary list for now
            foreach (CheckableDictionary user in users)
            {
                string zid = user.GetValue<string>(ZidKey);
                _userZids.Add(zid);
                // Dictionary.Add throws on a zid already present, so each added user needs a zid
                // not yet in the list.
                usersByZid.Add(zid, user);
            }

            userZids = _userZids;
            FireUsersAddedEvent();
        }

        public void AddUsers(List<CheckableDictionary> users)
        {
            AddUsers(users, true);
        }

        /// <summary>
        /// Destroys only the first cell under the table that shows this zid and drops its
        /// dictionary entry, then removes the zid from the order list.
        /// </summary>
        public void RemoveUser(string zid)
        {
            // remove them from the cell list
            for (int i = 0; i < uiTable.transform.childCount; i++)
            {
                DynamicTableCell cell = uiTable.transform.GetChild(i).GetComponent<DynamicTableCell>();

                if (cell != null && cell.CellData != null && zid.Equals(cell.CellData.GetValue<string>(ZidKey)))
                {
                    cell.gameObject.Destroy();
                    usersByZid.Remove(zid);

                    break;
                }
            }

            // remove them from the summary list
            if (userZids.Remove(zid))
            {
                // The table is re-initialized only when the zid was in userZids; otherwise, with
                // Debuggable set, the miss is logged.
                InitializeDataSource();
            }
            else
            {
                if(Debuggable)
                {
                    UnityEngine.Debug.Log("User with zid: " + zid + " was not found!");
                }
            }
        }

        /// <summary>
        /// Users are removed one at a time, so the table is re-initialized once for each zid found.
        /// </summary>
        public void RemoveUsers(HashSet<string> zids)
        {
            foreach (string zid in zids)
            {
                RemoveUser(zid);
            }
        }

        /// <summary>
        /// Whether any user is selected.
        /// </summary>
        public bool HasSelection
        {
            get { return selectedUserIndices != null && selectedUserIndices.Count > 0; }
        }

        public HashSet<string> GetSelected()
        {
            HashSet<string> zids = new HashSet<string>();
            if (selectedUserIndices != null)
            {
                foreach (int index in selectedUserIndices)
                {
                    // Stored cell indices are mapped to positions in userZids before lookup.
                    zids.Add(userZids[GetApplicationCellIndex(index)]);
                }
            }
            return zids;
        }

        public override void HandleCellsSelected(HashSet<int> cellIndices)
        {
            // The incoming set becomes the current selection, then is turned into zids for the
            // event.
            selectedUserIndices = cellIndices;
            string[] keys = new string[cellIndices.Count];
            int i = 0;
            foreach (int index in cellIndices)
            {
                keys[i] = (string)userZids[GetApplicationCellIndex(index)];
                i++;
            }

            HashSet<string> zids = new HashSet<string>(keys);
            if (userSelected != null)
            {
                userSelected(zids);
            }
        }

        public override void HandleCellsDeselected(HashSet<int> cellIndices)
        {
            // The given set replaces the stored selection, so HasSelection and GetSelected reflect
            // it afterwards.
            selectedUserIndices = cellIndices;
            string[] keys = new string[cellIndices.Count];
            int i = 0;
            foreach(int index in cellIndices)
            {
                keys[i] = (string)userZids[GetApplicationCellIndex(index)];
                i++;
            }
            HashSet<string> zids = new HashSet<string>(keys);
            if (userDeselected != null)
            {
                userDeselected(zids);
            }
        }

        public override void HandleMaxCellsSelected(HashSet<int> cellIndices)
        {
            string[] keys = new string[cellIndices.Count];
            int i = 0;
            if (cellIndices != null)
            {
                foreach (int index in cellIndices)
                {
                    keys[i] = (string)userZids[GetApplicationCellIndex(index)];
                    i++;
                }
            }

            HashSet<string> zids = new HashSet<string>(keys);
            if (maxSelection != null)
            {
                maxSelection(zids);
            }
        }

        private void RemoveAllUsers()
        {
            for (int i = 0; i < uiTable.transform.childCount; i++)
            {
                uiTable.transform.GetChild(i).gameObject.Destroy();
            }
        }

        private void SetUsers(List<CheckableDictionary> users)
        {
            userZids = new List<string>();
            usersByZid = new Dictionary<string, CheckableDictionary>();

            if (users != null)
            {
                // concat users to the list
                List<string> _userZids = new List<string>(userZids);

                // take zids and make them a summary list for now
                foreach (CheckableDictionary user in users)
                {
                    string zid = user.GetValue<string>(ZidKey);
                    _userZids.Add(zid);
                    usersByZid.Add(zid, user);
                }

                userZids = _userZids;
            }
        }

        public void FilterByName(string name)
        {
            PopulateUsers();
            // An empty filter or an empty snapshot restores the whole snapshot.
            if (name.Length <= 0 || preFilterUsers.Count == 0)
            {
                SetUsers(preFilterUsers);
            }
            else
            {
                List<CheckableDictionary> filteredUsers = new List<CheckableDictionary>();

                foreach (CheckableDictionary user in preFilterUsers)
                {
                    // Both sides are lowercased and stripped of accents, then matched as a prefix
                    // of each whitespace-separated name part. With the name "Éva Nord", the filter
                    // "no" keeps it through "nord", while "va" and "eva n" keep nothing.
                    var userName = LocalizationService.RemoveAccents(user.GetValue<string>(NameKey).ToLower());
                    var filterText = LocalizationService.RemoveAccents(name.ToLower());

                    foreach (var namePart in Regex.Split(userName, @"\s+"))
                    {
                        if (namePart.StartsWith(filterText))
                        {
                            filteredUsers.Add(user);
                            break;
                        }
                    }
                }

                SetUsers(filteredUsers);
            }

            // Every name filter ends by firing the added event, which refreshes the table.
            FireUsersAddedEvent();
        }

        private void PopulateUsers()
        {
            // Only the first call fills the snapshot, from usersByZid, skipping pre-selected zids;
            // every later call returns at once.
            if (preFilterUsers == null)
            {
                preFilterUsers = new List<CheckableDictionary>();
            }
            else
            {
                // this will cause problems if the user list
                // changes on the fly. Leaving it fixed makes life 
                // easier for now
                return;
            }

            foreach (KeyValuePair<string, CheckableDictionary> item in usersByZid)
            {
                if (preSelectedUserZids == null || preSelectedUserZids.IndexOf(item.Key) == -1)
                {
                    preFilterUsers.Add(item.Value);
                }
            }
        }

        /// <summary>
        /// Narrows the snapshot itself, so later name filters only see the users this delegate
        /// kept. It does not fire the added event, so a handler of that event can call it without
        /// re-entering itself.
        /// </summary>
        public void PermanentFilter(KeepUserFilterHandler filterDelegate)
        {
            PopulateUsers();
            List<CheckableDictionary> filteredUsers = new List<CheckableDictionary>();

            foreach(CheckableDictionary user in preFilterUsers)
            {
                if(filterDelegate(user.GetValue<string>(ZidKey), user))
                {
                    filteredUsers.Add(user);
                }
            }

            preFilterUsers = filteredUsers;
            SetUsers(filteredUsers);
        }
    }
}
