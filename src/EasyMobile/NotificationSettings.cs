/*
 * Serializable holder for notification settings. The values are edited through private serialized
 * fields and exposed only through read-only properties. Auto-init is on by default.
 */
using UnityEngine;
using System;

namespace EasyMobile
{
    [Serializable]
    public class NotificationSettings
    {
        public bool IsAutoInit
        {
            get
            {
                return _autoInit;
            }
        }

        public float AutoInitDelay
        {
            get
            {
                return _autoInitDelay;
            }
        }

        public string OneSignalAppId
        {
            get
            {
                return _oneSignalAppId;
            }
        }

        [SerializeField]
        private bool _autoInit = true;

        [SerializeField]
        private float _autoInitDelay;

        [SerializeField]
        private string _oneSignalAppId;
    }
}
