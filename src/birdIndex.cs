//. bird kinds: 0 coin, 1 3D, 2 magnetic; +10 is the same bird not yet owned
public enum birdIndex
{
	idxCoin				= 0,
	idx3D				= 1,
	idxMagnetic			= 2,
	idxCoin_myBird		= 10,
	idxMagnetic_myBird	= 12,
}
