//. chapter 17 bytes : own(1) + stage(2) x 8
public enum CHAP_DATA_INDEX
{
	isOwnNextStage	= 0,
	stage1			= 1,
	stage2			= 3,
	stage3			= 5,
	stage4			= 7,
	stage5			= 9,
	stage6			= 11,
	stage7			= 13,
	stage8			= 15,
}
