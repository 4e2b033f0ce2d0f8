/*
 * Computes where each of the five members (index 0 to 4) of an enemy formation spawns. Every
 * method starts from a copy of the base spawn position. It then replaces or offsets x and z,
 * relative to an appear point, to draw one formation shape. The only shared state is the fixed
 * spacing of 90. SpawnPositionTable.GetAppearPosition picks which method runs from the squadron
 * type, and for some shapes the spawn pattern selects a second layout. For the LEFT and RIGHT
 * patterns, members spread along x around the appear point. For other patterns, z is pinned to the
 * appear point's z. An index outside 0 to 4 matches no case and gets the unshifted copy.
 */
using UnityEngine;

public class SpawnEnemyType {
	
    /// <summary>
    /// Spacing shared by every shape. Z steps use 90 directly. X steps in the LEFT/RIGHT layouts
    /// use 90 + 60 = 150. The halved forms give 75 or 45 after integer division, which happens
    /// before the value is added to a float coordinate.
    /// </summary>
    private int IntervalPosition = 90;

    // Set Up Horizontal Position
	public Vector3 SetSpawnHorizontal( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;

		// Vector3 is a struct, so this copies the argument and the caller's vector is never
		// changed; only the returned value carries the new position.
		SpawnTempPos = SpawnPostion;

		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// A row along x centred on ApperPosition.x: indexes 0..4 land at offsets -300,
				// -150, 0, +150, +300. Y and z keep SpawnPostion's values.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 ) * 2;
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 );
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x;
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 );
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 ) * 2;
						break;
				}
				break;
			// Other patterns ignore the index and only move z onto ApperPosition.z, so x and y
			// come straight from SpawnPostion.
			default:
				SpawnTempPos.z = ApperPosition.z;
				break;
		}
		
		return SpawnTempPos;
	}
	
	// Set up Diamond Position
	public Vector3 SetSpawnDiamond( Transform[] SpawnPosition, Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;

		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// Indexes 0 and 4 sit at x -150 and +150, and index 1 sits at the centre. Indexes
				// 2 and 3 also sit at the centre but shift z by -90 and +90 from SpawnPostion.z,
				// which gives four points around a middle one.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 );
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x;
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x;
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x;
						SpawnTempPos.z = SpawnTempPos.z + IntervalPosition;
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 );
						break;
				}
				break;
			default:
				// For indexes 0..4 the assignments below overwrite the whole vector, so this line
				// only shapes the result for out-of-range indexes.
				SpawnTempPos.z = ApperPosition.z;

				switch( SpawnIndex )
				{
					case 0:
						// Array slots 3, 4 and 5 are the transforms InitSpawnPosition finds as
						// SpawnTop2, SpawnTop3 and SpawnTop4. The array must therefore hold at
						// least six entries with those slots filled. Index 0 takes slot 3, indexes
						// 1 to 3 take slot 4 with z offsets 0, -90 and +90, and index 4 takes slot
						// 5.
						SpawnTempPos = SpawnPosition[3].position;
						SpawnTempPos.z = ApperPosition.z;
						break;
					case 1:
						SpawnTempPos = SpawnPosition[4].position;
						SpawnTempPos.z = ApperPosition.z;
						break;
					case 2:
						SpawnTempPos = SpawnPosition[4].position;
						SpawnTempPos.z = ApperPosition.z - IntervalPosition;
						break;
					case 3:
						SpawnTempPos = SpawnPosition[4].position;
						SpawnTempPos.z = ApperPosition.z + IntervalPosition;
						break;
					case 4:
						SpawnTempPos = SpawnPosition[5].position;
						SpawnTempPos.z = ApperPosition.z;
						break;
				}
				break;
		}
		
		return SpawnTempPos;
	}
	
	// Set up RDiagonal Position 
	public Vector3 SetSpawnRDiagonal( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// Only z varies in the diagonal: each index steps back 90 from ApperPosition.z, giving
		// offsets 0, -90, -180, -270, -360 for indexes 0..4. X and y are left as passed.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				break;
			case 1:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 1;
				break;
			case 2:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 2;
				break;
			case 3:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 3;
				break;
			case 4:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 4;
				break;
		}
		
		return SpawnTempPos;
	}
	
	// Set up LDiagonal Position 
	public Vector3 SetSpawnLDiagonal( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// This mirrors SetSpawnRDiagonal: index 0 is furthest back at -360, and the steps shrink
		// to 0 at index 4.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 4;
				break;
			case 1:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 3;
				break;
			case 2:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 2;
				break;
			case 3:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 1;
				break;
			case 4:
				break;
		}
		
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnShapeU( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// The two ends (indexes 0 and 4) stay at ApperPosition.z, and the three middle members sit
		// one step back at -90.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				break;
			case 1:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
			case 2:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
			case 3:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition  ;
				break;
			case 4:
				break;
		}
		
		return SpawnTempPos;
	}
	
	
	public Vector3 SetSpawnShapeDome( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// This inverts the U: the end members 0 and 4 drop back 90 while the middle three stay on
		// ApperPosition.z.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
		}
		
		return SpawnTempPos;
	}
	
	
	public Vector3 SetSpawnShapeW( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;
		
		SpawnTempPos = SpawnPostion;
		
		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// X offsets match SetSpawnHorizontal (-300 to +300). Indexes 1 and 3 drop 90 in z,
				// measured from SpawnPostion.z because z is not reset to the appear point in this
				// branch.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 ) * 2;
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 );
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x; 
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 );
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 ) * 2;
						break;
				}
				break;
			default:
				// Here z starts from ApperPosition.z, and x is left as SpawnPostion's, so the
				// alternating -90 steps on indexes 1 and 3 only vary depth.
				SpawnTempPos.z = ApperPosition.z;

				switch( SpawnIndex )
				{
					case 0:
						break;
					case 1:
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 2:
						break;
					case 3:
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 4:
						break;
				}
				break;
		}
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnShapeM( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// This is the inverse of the W layout. Indexes 0, 2 and 4 drop 90 in z from
				// SpawnPostion.z, while indexes 1 and 3 stay level, all over the same -300 to +300
				// x spread.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 ) * 2;
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 );
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x; 
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 );
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 ) * 2;
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
				}
				break;
			default:
				// Indexes 0, 2 and 4 sit 90 behind ApperPosition.z, and indexes 1 and 3 sit on it.
				SpawnTempPos.z = ApperPosition.z;

				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 1:
						break;
					case 2:
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 3:
						break;
					case 4:
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
				}
				break;
		}
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnShapeV( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// Depth follows 0, -90, -180, -90, 0 across indexes 0..4, so the middle member is deepest.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				break;
			case 1:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
			case 2:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 2;
				break;
			case 3:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition ;
				break;
			case 4:
				break;
		}
		
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnShapeA( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex )
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		// Depth follows -180, -90, 0, -90, -180, so the middle member is frontmost and the ends
		// are furthest back.
		SpawnTempPos.z = ApperPosition.z;
		
		switch( SpawnIndex )
		{
			case 0:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 2;
				break;
			case 1:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
				break;
			case 2:
				break;
			case 3:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
				break;
			case 4:
				SpawnTempPos.z = SpawnTempPos.z - IntervalPosition * 2;
				break;
		}
		
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnGroupM( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// The x offsets are -150, -75, 0, +75, +150, where 75 comes from (90 + 60) / 2 in
				// integer math. Indexes 1 and 3 move forward 90 in z from SpawnPostion.z.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60 );
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60) / 2  ;
						SpawnTempPos.z = SpawnTempPos.z + IntervalPosition;
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x; 
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60) / 2 ;
						SpawnTempPos.z = SpawnTempPos.z + IntervalPosition;
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60 );
						break;
				}
				break;
			default:
				SpawnTempPos.z = ApperPosition.z;

				// X moves relative to SpawnPostion.x, not the appear point: +180, +90, 0, -90,
				// -180 for indexes 0..4. Indexes 0, 2 and 4 also drop to ApperPosition.z - 180.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = SpawnTempPos.x + IntervalPosition * 2;
						SpawnTempPos.z = ApperPosition.z - IntervalPosition * 2;
						break;
					case 1:
						SpawnTempPos.x = SpawnTempPos.x + IntervalPosition;
						break;
					case 2:
						SpawnTempPos.z = ApperPosition.z - IntervalPosition * 2;
						break;
					case 3:
						SpawnTempPos.x = SpawnTempPos.x - IntervalPosition;
						break;
					case 4:
						SpawnTempPos.x = SpawnTempPos.x - IntervalPosition * 2;
						SpawnTempPos.z = ApperPosition.z - IntervalPosition * 2;
						break;
				}
			break;
		}
		return SpawnTempPos;
	}

	public Vector3 SetSpawnGroupW( Vector3 ApperPosition, Vector3 SpawnPostion, int SpawnIndex ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		Vector3 SpawnTempPos;
		SpawnTempPos = SpawnPostion;
		
		switch( SpawnPositionPattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				// The x order runs from positive to negative: +75, +150, 0, -150, -75. The outer
				// indexes 0 and 4 sit nearest the centre and also drop 90 in z.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.x = ApperPosition.x + ( IntervalPosition + 60) / 2 ;
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
					case 1:
						SpawnTempPos.x = ApperPosition.x +  ( IntervalPosition + 60 );
						break;
					case 2:
						SpawnTempPos.x = ApperPosition.x; 
						break;
					case 3:
						SpawnTempPos.x = ApperPosition.x -  ( IntervalPosition + 60);
						break;
					case 4:
						SpawnTempPos.x = ApperPosition.x - ( IntervalPosition + 60) / 2  ;
						SpawnTempPos.z = SpawnTempPos.z - IntervalPosition;
						break;
				}
				break;
			default:
				SpawnTempPos.z = ApperPosition.z;

				// The offsets are relative to SpawnPostion.x: +270, +45, 0, -45, -270. The 45 is
				// 90 / 2 in integer math. The two ends also move to ApperPosition.z - 180.
				switch( SpawnIndex )
				{
					case 0:
						SpawnTempPos.z = ApperPosition.z - IntervalPosition * 2;
						SpawnTempPos.x = SpawnTempPos.x + IntervalPosition * 3;
						break;
					case 1:
						SpawnTempPos.x = SpawnTempPos.x + IntervalPosition / 2;
						break;
					case 2:
						break;
					case 3:
						SpawnTempPos.x = SpawnTempPos.x - IntervalPosition / 2;
						break;
					case 4:
						SpawnTempPos.z = ApperPosition.z - IntervalPosition * 2;
						SpawnTempPos.x = SpawnTempPos.x - IntervalPosition * 3;
						break;
				}
			break;
		}
		return SpawnTempPos;
	}

	public Vector3 SetBezierCenter( Vector3 CenterPosition, int SpawnIndex )
	{
		Vector3 SpawnTempPos = CenterPosition;
		
		// Every index, including ones outside 0..4, returns CenterPosition unchanged.
		switch( SpawnIndex )
		{
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
		}
		return SpawnTempPos;
	}
	
	public Vector3 SetSpawnDisrupter( Vector3 SpawnPosition, Vector3  DisAppearPosition)
	{
		// This takes x from the disappear point and z from the spawn point, and fixes y at 0, so
		// the unit starts level with where it will leave in x.
		Vector3 DisrupterPosition = new Vector3( DisAppearPosition.x, 0, SpawnPosition.z );
		return DisrupterPosition;
	}
	
	
	public Vector3 SetSpawnBrokenPlane( Vector3 SpawnPosition )
	{
		// The spawn position is returned unchanged; the same holds for SetDronSpawn below.
		return SpawnPosition;
	}
	
	public Vector3 SetDronSpawn( Vector3 SpawnPosition )
	{
		return SpawnPosition;
	}	
}
