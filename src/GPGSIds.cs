public static class GPGSIds {
	//클래스 업그레이드===>정적 상수로 처리
	
	//기본 리더보드들
	public const string leaderboard_high_score = "YOUR_LEADERBOARD_ID";//리더보드 아이디
}
