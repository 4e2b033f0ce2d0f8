/*
 * Holds a 50-slot table of named child transforms and turns it into spawn positions.
 * InitSpawnPosition fills the table and must run before any lookup; until then the array is null.
 * GetSpawnLocation picks a base spawn point by pattern. Missile squadrons first claim top slots
 * through the shared Global.SpawnMgr.MissileRandomIndex array. GetAppearPosition then hands the
 * base point, appear point and member index to the SpawnEnemyType method for the squadron type.
 */
using UnityEngine;

public class SpawnPositionTable  {
		
	/// <summary>
	/// Slot layout: 0 and 1 are the appear points, 2 to 6 are SpawnTop1 to 5, 7 to 10 are
	/// SpawnLeft1 to 4, and 11 to 14 are SpawnRight1 to 4. Slots 15 to 17 are the Bezier points,
	/// and 18 to 49 are DisappearPos01 to 32.
	/// </summary>
	private Transform[] SpawnPositionArray;
	private SpawnEnemyType SpawnEnemyType;
	
	public SpawnPositionTable()
	{
		// Only the helper is created here; the table itself stays unset until InitSpawnPosition.
		SpawnEnemyType = new SpawnEnemyType();		
	}
	
	public void InitSpawnPosition( Transform tf )
	{		
		SpawnPositionArray = new Transform[50];
		
		SpawnPositionArray[0] = tf.FindChild( "AppearPoint" );
		SpawnPositionArray[1] = tf.FindChild( "AppearPointOnBoss" );
		SpawnPositionArray[15] = tf.FindChild( "BezierMax" );
		SpawnPositionArray[16] = tf.FindChild( "BezierMin" );
		SpawnPositionArray[17] = tf.FindChild( "BezierCenter" );
			
		for( int i = 18; i <= 49; i++ )
		{
			// The child name is the slot minus 17, zero-padded to two digits: slot 18 reads
			// "DisappearPos01" and slot 49 reads "DisappearPos32".
			string DisAppearStr = string.Format( "DisappearPos{0:00}", i - 17 );
			SpawnPositionArray[i] = tf.FindChild( DisAppearStr );
		}
		
		// Assignment order does not matter because each slot index is written explicitly.
		SpawnPositionArray[ 2] = tf.FindChild( "SpawnTop1" );
		SpawnPositionArray[ 3] = tf.FindChild( "SpawnTop2" );
		SpawnPositionArray[ 4] = tf.FindChild( "SpawnTop3" );
		SpawnPositionArray[ 5] = tf.FindChild( "SpawnTop4" );
		SpawnPositionArray[ 6] = tf.FindChild( "SpawnTop5" );
		SpawnPositionArray[ 7] = tf.FindChild( "SpawnLeft1" );
		SpawnPositionArray[ 8] = tf.FindChild( "SpawnLeft2" );
		
		SpawnPositionArray[11] = tf.FindChild( "SpawnRight1" );
		SpawnPositionArray[12] = tf.FindChild( "SpawnRight2" );
		
		SpawnPositionArray[ 9] = tf.FindChild( "SpawnLeft3" );
		SpawnPositionArray[10] = tf.FindChild( "SpawnLeft4" );
		
		SpawnPositionArray[13] = tf.FindChild( "SpawnRight3" );
		SpawnPositionArray[14] = tf.FindChild( "SpawnRight4" );
	}
	
	public Vector3 GetSpawnPosition( int Index )
	{				
		// The slot's transform is read directly, so Index must be 0 to 49 and that child must have
		// been found.
		return SpawnPositionArray[Index].position;
	}
	
	public Vector3 GetSpawnLocation( SPAWNPOSITION_PATTERN Pattern, SQUADRON_TYPE squadronType, int Index )
	{
	    if(squadronType == SQUADRON_TYPE.SQUADRON_TYPE_MISSILE)
		{
			// The scan looks at the first five flags. The first one equal to 1 is set to 2 and
			// yields top slot 2 + i, so a flagged slot is handed out once. If no flag is 1, the
			// pattern switch below decides.
			for(int i = 0 ; i < 5 ; i++)
			{
				if(Global.SpawnMgr.MissileRandomIndex[i] == 1)
				{
					Global.SpawnMgr.MissileRandomIndex[i] = 2;
					return GetSpawnPosition(2 + i);
				}
			}
		}
	
		switch( Pattern )
		{
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TOP:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_DRON:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_SUPPLYFORM: 
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ESCORT_B:
				// Member index 0..4 maps to SpawnTop1..5 (slots 2 to 6).
				return GetSpawnPosition( 2 + Index );  
				
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT:
				// The integer Random.Range excludes its upper bound, so this picks slot 7, 8 or 9
				// (SpawnLeft1 to 3); the right side likewise picks 11 to 13.
				return GetSpawnPosition( Random.Range( 7, 10 ) );
				
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_RIGHT:
				return GetSpawnPosition( Random.Range( 11, 14 ) );
				
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_GUARDMACHINE:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_BEAMCHASER:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_TURTLE:
				// Members 0 to 2 pick slot 8 or 9 on the left, and the rest pick slot 12 or 13 on
				// the right.
				if( Index < 3 ) return GetSpawnPosition( Random.Range( 8, 10 ) ); 
				else return GetSpawnPosition( Random.Range( 12, 14 ) );
				
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_LEFT_RIGHT_RANDOM:
			case SPAWNPOSITION_PATTERN.SPAWNPOSITION_PATTERN_ALL_RANDOM: 
				// These patterns yield the zero vector here.
				return new Vector3( );
				
			default:
				return GetSpawnPosition( 2 + Index );
		}		
	}
	
	/// <summary>
	/// Gets the position of the appear. ( Point by Point )
	/// </summary>
	/// <returns>The appear position.</returns>
	/// <param name="SpawnType">SpawnType.</param>
	/// <param name="SpawnIndex">SpawnIndex.</param>
	public Vector3 GetAppearPosition( SQUADRON_TYPE SpawnType, Vector3 AppearPosition, Vector3 SpawnPos, int SpawnIndex, Vector3 DisAppearPosition ,SPAWNPOSITION_PATTERN SpawnPositionPattern)
	{
		switch( SpawnType )
		{
			case SQUADRON_TYPE.SQUADRON_TYPE_HORIZONTAL: // 가로
				return SpawnEnemyType.SetSpawnHorizontal( AppearPosition, SpawnPos,SpawnIndex ,SpawnPositionPattern);
				
			case SQUADRON_TYPE.SQUADRON_TYPE_DIAMOND: // 심
				return SpawnEnemyType.SetSpawnDiamond( SpawnPositionArray, AppearPosition, SpawnPos ,SpawnIndex ,SpawnPositionPattern);
				
			case SQUADRON_TYPE.SQUADRON_TYPE_RDIAGONAL: // 우 대각
				return SpawnEnemyType.SetSpawnRDiagonal( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_LDIAGONAL: // 좌 대각
				return SpawnEnemyType.SetSpawnLDiagonal( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEU:
				return SpawnEnemyType.SetSpawnShapeU( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEDOME:

				return SpawnEnemyType.SetSpawnShapeDome( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEW:
				return SpawnEnemyType.SetSpawnShapeW( AppearPosition, SpawnPos, SpawnIndex,SpawnPositionPattern );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEM:
				return SpawnEnemyType.SetSpawnShapeM( AppearPosition, SpawnPos, SpawnIndex,SpawnPositionPattern );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEV:
				return SpawnEnemyType.SetSpawnShapeV( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_SHAPEA:
				return SpawnEnemyType.SetSpawnShapeA( AppearPosition, SpawnPos, SpawnIndex );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_GROUPM:
				return SpawnEnemyType.SetSpawnGroupM( AppearPosition, SpawnPos, SpawnIndex, SpawnPositionPattern );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_GROUPW:
				return SpawnEnemyType.SetSpawnGroupW( AppearPosition, SpawnPos, SpawnIndex, SpawnPositionPattern );
				
			// Missiles keep the top slot chosen in GetSpawnLocation as is.
			case SQUADRON_TYPE.SQUADRON_TYPE_MISSILE:
				return SpawnPos;
				
			case SQUADRON_TYPE.SQUADRON_TYPE_GUARDMACHINE:
				return SpawnEnemyType.SetSpawnDisrupter( SpawnPos, DisAppearPosition );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_BEAMCHASER:
			case SQUADRON_TYPE.SQUADRON_TYPE_BEAMCHASER_R:
				return SpawnEnemyType.SetSpawnDisrupter( SpawnPos, DisAppearPosition );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_BROKENPLANE:
				return SpawnEnemyType.SetSpawnBrokenPlane( SpawnPos );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_DRON:
				return SpawnEnemyType.SetDronSpawn( SpawnPos );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_TURTLE:
				return SpawnEnemyType.SetSpawnDisrupter( SpawnPos, DisAppearPosition );
				
			case SQUADRON_TYPE.SQUADRON_TYPE_ESCORT_B:
				// Unlike the other types sent to SetSpawnDisrupter, this one passes
				// AppearPosition, so the z comes from the appear point.
				return SpawnEnemyType.SetSpawnDisrupter( AppearPosition, DisAppearPosition );
				
			default:
				// Unlisted types spawn directly at the appear point.
				return AppearPosition;
		}
	}
}
