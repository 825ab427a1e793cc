/*
 * Returns the first DBGameConst row from GameDB, or null if the list is missing or empty; the list
 * is taken at construction, so GameDB must be loaded first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace gungame
{
	public class GameConstData
	{
		private const int REAL_DATA = 0;
		private const int TEST_DATA = 1;

		private List<DBGameConst> dbGameConsts;

        public GameConstData()
        {
            dbGameConsts = MyGame.GameDB.DBGameConsts;
        }

        public DBGameConst GetData()
        {
            if (dbGameConsts != null && dbGameConsts.Count > 0)
            {
                return dbGameConsts[0];
            }
            return null;
        }

		


	}
}
