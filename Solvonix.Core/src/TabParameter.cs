/*
 * Passes the tab to show, storing it as its enum name text and parsing that name back into a Tab
 * on every read.
 */
using System;

using Xamarin.Forms;

namespace Solvonix.Core
{
	public class TabParameter
	{
        private string _tabToShowName;
        public Tab TabToShow
        {
            get
            {
                return (Tab)Enum.Parse(typeof(Tab), _tabToShowName);
            }
            set
            {
                _tabToShowName = value.ToString();
            }
        }

        public TabParameter(Tab tabToShow)
        {
            TabToShow = tabToShow;
        }
	}
}
