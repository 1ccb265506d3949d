/*
 * Plain data holder for a table-gift category: id, name, picture URL and string name, each a
 * read-write property over a private field with no checks, so any value, null included, is stored
 * as given.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Features.TableGifts
{
    public class CategoryInfo
    {
        private int categoryId;
        private string categoryName;
        private string categoryPicUrl;
        private string categoryStrName;

        public int id
        {
            get { return this.categoryId; }
            set { this.categoryId = value; }
        }

        public string name
        {
            get { return this.categoryName; }
            set { this.categoryName = value; }
        }

        public string picUrl
        {
            get { return this.categoryPicUrl; }
            set { this.categoryPicUrl = value; }
        }

        public string strName
        {
            get { return this.categoryStrName; }
            set { this.categoryStrName = value; }
        }
    }
}
