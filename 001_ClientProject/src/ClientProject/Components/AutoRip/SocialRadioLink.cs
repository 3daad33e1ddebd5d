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
				string result = this.name;
				return result;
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
				string result = this.url;
				return result;
			}
			set
			{
				this.url = value;
			}
		}
	}
}
