/*
 * Models a target with an amount and date that may belong to an account and a tag and has a target
 * type. Each reference is paired with a key: setting a reference moves the target between the old
 * and new owners' Targets and copies the Id into the key, and setting a key to a mismatched Id
 * drops the reference. The nullable Account and Tag keys are cleared when their reference is set
 * to null, and _settingFK stops that clearing while a key setter is the cause.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System;
    using System.Collections.Generic;

    #endregion

    public class Target
    {
        #region Primitive Properties
    
        public virtual int Id
        {
            get;
            set;
        }
    
        public virtual string Title
        {
            get;
            set;
        }

        private int? _tagId;
        /// <summary>
        /// While this runs, _settingFK is true, so dropping a mismatched Tag does not make FixupTag
        /// write null into TagId before the new value is stored; finally resets the flag even if a
        /// fixup throws. Example: TagId 3 with Tag.Id 3, set to 7: the target leaves that tag's
        /// Targets, Tag becomes null and TagId becomes 7.
        /// </summary>
        public virtual int? TagId
        {
            get { return _tagId; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_tagId != value)
                    {
                        if (Tag != null && Tag.Id != value)
                        {
                            Tag = null;
                        }
                        _tagId = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }

        private int? _accountId;
        /// <summary>
        /// Same pattern as TagId for the account link.
        /// </summary>
        public virtual int? AccountId
        {
            get { return _accountId; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_accountId != value)
                    {
                        if (Account != null && Account.Id != value)
                        {
                            Account = null;
                        }
                        _accountId = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
    
        public virtual decimal Amount
        {
            get;
            set;
        }

        private int _targetType;
        /// <summary>
        /// Key for TargetType1; a differing Id drops a mismatched TargetType1, and the key keeps
        /// its value when that reference is cleared.
        /// </summary>
        public virtual int TargetType
        {
            get { return _targetType; }
            set
            {
                try
                {
                    _settingFK = true;
                    if (_targetType != value)
                    {
                        if (TargetType1 != null && TargetType1.Id != value)
                        {
                            TargetType1 = null;
                        }
                        _targetType = value;
                    }
                }
                finally
                {
                    _settingFK = false;
                }
            }
        }
    
        public virtual System.DateTime TargetDate
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private Account _account;
        /// <summary>
        /// Changing the instance calls FixupAccount with the old account.
        /// </summary>
        public virtual Account Account
        {
            get { return _account; }
            set
            {
                if (!ReferenceEquals(_account, value))
                {
                    var previousValue = _account;
                    _account = value;
                    FixupAccount(previousValue);
                }
            }
        }

        private Tag _tag;
        /// <summary>
        /// Changing the instance calls FixupTag with the old tag.
        /// </summary>
        public virtual Tag Tag
        {
            get { return _tag; }
            set
            {
                if (!ReferenceEquals(_tag, value))
                {
                    var previousValue = _tag;
                    _tag = value;
                    FixupTag(previousValue);
                }
            }
        }

        private TargetType _targetType1;
        /// <summary>
        /// Changing the instance calls FixupTargetType1 with the old type.
        /// </summary>
        public virtual TargetType TargetType1
        {
            get { return _targetType1; }
            set
            {
                if (!ReferenceEquals(_targetType1, value))
                {
                    var previousValue = _targetType1;
                    _targetType1 = value;
                    FixupTargetType1(previousValue);
                }
            }
        }

        #endregion
        #region Association Fixup
    
        /// <summary>
        /// True only while the TagId or AccountId setter is running; tells FixupAccount and
        /// FixupTag that a null reference came from a key change, so they leave the key for the
        /// setter to write.
        /// </summary>
        private bool _settingFK = false;

        /// <summary>
        /// Leaves the old account's Targets, joins the new one's unless already there, and syncs
        /// AccountId. Setting Account to null directly also nulls AccountId; a null coming from
        /// inside the AccountId setter leaves the key alone.
        /// </summary>
        private void FixupAccount(Account previousValue)
        {
            if (previousValue != null && previousValue.Targets.Contains(this))
            {
                previousValue.Targets.Remove(this);
            }
    
            if (Account != null)
            {
                if (!Account.Targets.Contains(this))
                {
                    Account.Targets.Add(this);
                }
                if (AccountId != Account.Id)
                {
                    AccountId = Account.Id;
                }
            }
            else if (!_settingFK)
            {
                AccountId = null;
            }
        }
    
        /// <summary>
        /// Same steps for Tag and TagId.
        /// </summary>
        private void FixupTag(Tag previousValue)
        {
            if (previousValue != null && previousValue.Targets.Contains(this))
            {
                previousValue.Targets.Remove(this);
            }

            if (Tag != null)
            {
                if (!Tag.Targets.Contains(this))
                {
                    Tag.Targets.Add(this);
                }
                if (TagId != Tag.Id)
                {
                    TagId = Tag.Id;
                }
            }
            else if (!_settingFK)
            {
                TagId = null;
            }
        }

        /// <summary>
        /// Moves the target between types' Targets and copies the type's Id; with a null type the
        /// key is kept.
        /// </summary>
        private void FixupTargetType1(TargetType previousValue)
        {
            if (previousValue != null && previousValue.Targets.Contains(this))
            {
                previousValue.Targets.Remove(this);
            }
    
            if (TargetType1 != null)
            {
                if (!TargetType1.Targets.Contains(this))
                {
                    TargetType1.Targets.Add(this);
                }
                if (TargetType != TargetType1.Id)
                {
                    TargetType = TargetType1.Id;
                }
            }
        }

        #endregion
    }
}
