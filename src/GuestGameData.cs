/*
 * Holds when a guest last played and how many times.
 */
using System;

public class GuestGameData 
{
	public DateTime lastPlayed;
	public int countPlayed;
}
