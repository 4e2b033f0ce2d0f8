/*
 * A ticket count and the time of its next refresh.
 */
using System;

public class GameTicket
{
	public int Quantity;
	public DateTime NextUpdate;
}
