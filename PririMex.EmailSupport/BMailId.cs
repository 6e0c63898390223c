/*
 * Pairs an Id with a Value. newFrom builds one in a single call. SMTPMail.replaceFrom uses Id to
 * find a marked block in the body and puts Value in its place.
 */
namespace PririMex.EmailSupport
{
	public class BMailId
	{
		public BMailId()
		{
		}

		private string M_Id;
		private string M_Value;

		public string Id
		{
			get
			{
				return M_Id;
			}
			set
			{
				M_Id = value;
			}
		}

		public string Value
		{
			get
			{
				return M_Value;
			}
			set
			{
				M_Value = value;
			}
		}

		public static BMailId newFrom (string pId, string pValue)
		{
			BMailId NewBMailId = new BMailId ();
			NewBMailId.Id = pId;
			NewBMailId.Value = pValue;

			return NewBMailId;
		}




	}
}
