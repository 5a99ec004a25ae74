namespace RubyProject.Parser {
    /// <summary>
    /// 문자열 토큰에 들어가는 구분자에 관한 정보를 다루는 클래스
    /// </summary>
    class StringDelimiter {
        // 구분자
        private char delimiter_;
        // 구분자의 시작 개수(%Q@ 인 경우 -> 1, %Q<<MARKER 인 경우 -> 2) 
        private int count_;

        /// <summary>
        /// The count is stored unchecked; per the field comment, 1 for a percent literal, 2 for a
        /// heredoc marker.
        /// </summary>
        public StringDelimiter(char delimiter, int count) {
            delimiter_ = delimiter;
            count_ = count;
        }


        public char getDelimiter() {
            return delimiter_;
        }

        public int getCount() {
            return count_;
        }

        /// <summary>
        /// Only the count can change after construction; the delimiter stays fixed.
        /// </summary>
        public void setCount(int value) {
            count_ = value;
        }
    }
}
