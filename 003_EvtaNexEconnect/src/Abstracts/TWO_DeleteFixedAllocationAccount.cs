/*
 * Holds one fixed allocation account delete record: a master account, a distribution account and
 * an UpdateIfExists flag. Each value sits in a private field behind a plain property.
 */
using System.Runtime.CompilerServices;
using EvtaNex.InterFaces;

namespace EvtaNex.Econnect.Abstracts
{
    public abstract class TWO_DeleteFixedAllocationAccount : IDeleteFixedAllocationAccount
    {
        private string m_AccountIndex;
        private string m_DistributionAccountIndex;
        private int m_UpdateIfExists;

        public string ACTNUMST
        {
            get => m_AccountIndex;
            set => m_AccountIndex = value;
        }

        public string DISTACTNUMST
        {
            get => m_DistributionAccountIndex;
            set => m_DistributionAccountIndex = value;
        }

        public int UpdateIfExists
        {
            get => m_UpdateIfExists;
            set => m_UpdateIfExists = value;
        }
    }
}
