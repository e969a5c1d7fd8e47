/*
 * Takes cost from saved coinsTotal when enough; otherwise returns false unchanged.
 */
using UnityEngine;

namespace MiveVio {
	public class MivaZa {

		public static bool AuthorisePayment (int cost){
			if (PlayerPrefs.GetInt("coinsTotal", 0) >= cost) {
				int newamount = PlayerPrefs.GetInt ("coinsTotal", 0) - cost;
				PlayerPrefs.SetInt ("coinsTotal", newamount);
				return true;
			} else {
				Debug.Log ("Sorry guv");
				return false;
			}
		}
	}
}
