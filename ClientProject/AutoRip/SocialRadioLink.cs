/*
 * Holds a name and URL as a plain mutable pair; the constructor sets both, and the properties read
 * or replace them.
 */
namespace AutoRip
{
	internal class SocialRadioLink : ISocialRadioLink
	{
		private string name;
		private string url;
		public SocialRadioLink(string n, string u)
		{
			this.name = n;
			this.url = u;
		}
		public virtual string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		public virtual string Url
		{
			get
			{
				return this.url;
			}
			set
			{
				this.url = value;
			}
		}
	}
}
