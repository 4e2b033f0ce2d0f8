// What a PartyEventHandler button does: the name of the handler's method its click calls.
public enum PartyEventState
{
	OnPartyCreate,
	OnOpenIvitePopup,
	OnInvitePartyMember,
	OnCancleParty,
	OnOutParty,
	OnPartyGameStart,
	OnRefresh,
	OnEditPartyMessage
}
