/*
 * Keeps BMailId pairs in an untyped ArrayList in insertion order, and
 * SMTPMail.replaceFromBMailIdList applies them one after another.
 */
using System.Collections;

namespace PririMex.EmailSupport
{
	public class BMailIdList
	{
		public BMailIdList()
		{
		}

		private ArrayList M_ResultList = new ArrayList ();

		public ArrayList Values
		{
			get
			{
				return M_ResultList;
			}
		}

		public void addFrom (string pId, string pValue)
		{
			addFromBMailId (BMailId.newFrom (pId, pValue));
		}
		public void addFromBMailId (BMailId pBMailId)
		{
			M_ResultList.Add (pBMailId);
		}

	}
}
