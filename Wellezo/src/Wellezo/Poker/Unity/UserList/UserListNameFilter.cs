/*
 * Filters the sibling UserListDataSource by the text of a UIInput. InputUpdated passes the current
 * input to FilterByName, then raises filterChanged with the same text. Awake looks up the data
 * source, which the RequireComponent attribute keeps present.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.UserList
{
    [RequireComponent(typeof(UserListDataSource))]
    public class UserListNameFilter : Behavior
    {
        public UIInput inputField;
        private UserListDataSource dataSource;

        public delegate void FilterChangeHandler(string newText);
        private FilterChangeHandler changeHandler;
        public event FilterChangeHandler filterChanged
        {
            add
            {
                changeHandler += value;
            }

            remove
            {
                changeHandler -= value;
            }
        }

        public void Awake()
        {
            dataSource = GetComponent<UserListDataSource>();
        }

        public void OnDestroy()
        {
        }

        public void InputUpdated()
        {
            dataSource.FilterByName(inputField.value);
            if(changeHandler != null)
            {
                changeHandler(inputField.value);
            }
        }
    }
}
