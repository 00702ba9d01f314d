/*
 * Holds the card type and provider for card-based tender credentials, on top of the fields kept by
 * TenderCredentials. The shorter constructors chain to the three-argument form, filling in
 * ProviderType.Other and AccountType.Default, and that form passes the account type to the base.
 */
using System;

namespace TalroLix.Schema
{
    public abstract class CardCredentials : TenderCredentials, ICloneable
    {
        protected ProviderType providerType;
        protected CardType cardType;

        public ProviderType Provider
        {
            get { return this.providerType; }
            set { this.providerType = value; }
        }

        public CardType CardType
        {
            get { return this.cardType; }
            set { this.cardType = value; }
        }

        /// <summary>
        /// Leaves both enums at their zero value, while the implicit base call sets
        /// AccountType.Default and EntityType.Individual.
        /// </summary>
        public CardCredentials() { }

        public CardCredentials(CardType cardType)
            : this(cardType, ProviderType.Other, AccountType.Default) {}

        public CardCredentials(CardType cardType, ProviderType providerType)
            : this(cardType, providerType, AccountType.Default) {}

        public CardCredentials(CardType cardType, ProviderType providerType, AccountType accountType)
            : base(accountType)
        {
            this.providerType = providerType;
            this.cardType = cardType;
        }

        /// <summary>
        /// The base copy takes holder, account, entity and a cloned validation; only the two enums
        /// are set here.
        /// </summary>
        public CardCredentials(CardCredentials credentials)
            : base(credentials)
        {
            this.providerType = credentials.providerType;
            this.cardType = credentials.cardType;
        }
    }
}
