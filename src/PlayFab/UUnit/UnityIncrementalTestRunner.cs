/*
 * Gathers test cases at Start, then runs one test per Update. When RunOneTest returns true, it
 * logs the results summary and destroys its GameObject.
 */
using UnityEngine;

namespace PlayFab.UUnit
{
	public class UnityIncrementalTestRunner : MonoBehaviour
	{
		private UUnitTestSuite suite = new UUnitTestSuite();
		public void Start()
		{
			suite.FindAndAddAllTestCases(typeof(UUnitTestCase));
		}
		public void Update()
		{
			if (suite.RunOneTest())
			{
				var results = suite.GetResults();
				Debug.Log(results.Summary());
				Destroy(gameObject);
			}
		}
	}
}
