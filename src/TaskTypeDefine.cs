        /// <summary>
        /// Eight integer constants, Type_0 through Type_7, each holding the number in its own name,
        /// grouped in a static class with no other members.
        /// </summary>
        public static class TaskTypeDefine

        {
            public const int Type_0 = 0;
            public const int Type_1 = 1;
            public const int Type_2 = 2;
            public const int Type_3 = 3;
            public const int Type_4 = 4;
            public const int Type_5 = 5;
            public const int Type_6 = 6;
            public const int Type_7 = 7;
        }
