/*
 * Wraps jagged arrays as arrays of serializable row structs so a two-dimensional grid can be
 * serialized. One grid holds ints; the other holds obstacle cells, and each cell picks an up or
 * down pool entry by its position.
 */
using UnityEngine;

[System.Serializable]
public class BidimensionalArray_int{ //v.Stackoverflow
    public rowData[] rows;

    [System.Serializable]
    public struct rowData{ //v.Stackoverflow
        public int[] row;
    }
    
    /// <summary>
    /// Allocates rowsCount rows, each with cols zeroed ints; writing through rows[i] changes the
    /// stored struct element in place.
    /// </summary>
    public BidimensionalArray_int(int rowsCount, int cols){
        rows = new rowData[rowsCount];
        for(int i=0; i<rowsCount; i++){
			rows[i].row = new int[cols];
		}
    }
}




    #region delegate class
[System.Serializable]
public class BidimensionalArray_ObstaclePosEnum{ //v.Stackoverflow
    public rowData[] rows;

    [System.Serializable]
    public struct rowData{ //v.Stackoverflow
        public posEnumPoolCouple[] row;
    }
    
    public BidimensionalArray_ObstaclePosEnum(int rowsCount, int cols){
        rows = new rowData[rowsCount];
        for(int i=0; i<rowsCount; i++){
			rows[i].row = new posEnumPoolCouple[cols];
		}
    }



	[System.Serializable]
	public class posEnumPoolCouple{
		public obstaclePosEnum position;
		public upObstacles itemUp;
		public downObstacles itemDown;

		[Tooltip("testo del tutorial che deve uscire SEMPRE quando questo elemento compare, lasciare vuoto se non servono tutorial")]
		public string tutorial = string.Empty;

		/// <summary>
		/// Casts the chosen up or down value to Pool by its numeric value, so those enums must line
		/// up with Pool; any other position logs an error and falls back to Pool.baseCouple.
		/// </summary>
		public Pool item{
			get{ 
				switch (position) {
				case obstaclePosEnum.up:
					return (Pool)itemUp;
				case obstaclePosEnum.down:
					return (Pool)itemDown;
				default:
					Debug.LogError ("BidimensionalArray_ObstaclePosEnum.posEnumPoolCouple inconsistent position! "+position);
					return Pool.baseCouple;
				}
			}
		}
	}
}
    #endregion
