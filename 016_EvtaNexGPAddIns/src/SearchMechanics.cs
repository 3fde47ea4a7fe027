/*
 * Bundles a search text with the kind of field to search by, and uses ControlCode as the search
 * type unless another is given.
 */
using System.Windows.Forms;

namespace EvtaNex.GPAddIns
{
    public class SearchMechanics
    {
        string _searchString;
        SearchFieldNameTypes _searchByType;

        public string SearchString
        {
            get
            {
                return _searchString;
            }
            set
            {
                _searchString = value;
            }
        }
        public SearchFieldNameTypes SearchByType
        {
            get
            {
                return _searchByType;
            }
            set
            {
                _searchByType = value;
            }
        }

        /// <summary>
        /// SearchString stays null here, so callers must set it before use.
        /// </summary>
        public SearchMechanics()
        {
            SearchByType = SearchFieldNameTypes.ControlCode;
        }

        /// <summary>
        /// Stores searchString exactly as given, null or empty included, with no trimming or
        /// checks.
        /// </summary>
        public SearchMechanics( string searchString, SearchFieldNameTypes searchByType= SearchFieldNameTypes.ControlCode)
        {
            SearchString = searchString;
            SearchByType = searchByType;
        }
    }
}
