//. stage 2 bytes : bit 0..7 first byte, bit 8..15 second byte
public enum STAGE_BIT_SPEC
{
	isStageOpened	= 0,
	isClearBigBird	= 1,
	cp1				= 8,
	cp2				= 9,
	cp3				= 10,
	cp4				= 11,
	coin1			= 12,
	coin2			= 13,
	coin3			= 14,
	coin4			= 15,
}
