* Makes the SPSS test files: pspp make_sav.sps.
DATA LIST LIST /id (F3.0) sex (F1.0) age (F3.0) nums (A4) born (A10) note (A20) a b c tv radio web (F1.0) Q5_1 Q5_2 Q5_3 (F1.0).
BEGIN DATA
1 1 34 "12" "2024-01-05" "A long comment, here" 1 0 1 1 0 0 1 0 1
2 2 . "7" "2023-12-31" "Short" 0 1 0 0 1 1 0 1 0
3 1 51 "3.5" "" "Yes" 1 1 0 1 1 0 0 0 1
END DATA.
VARIABLE LABELS sex "Gender" age "Age in years" nums "Number text" born "Birth date" note "Comment" a "Apple" b "Pear" c "Plum" tv "TV" radio "Radio" web "Web" Q5_1 "Which pets" Q5_2 "Which pets" Q5_3 "Which pets".
VALUE LABELS sex 1 "Male" 2 "Female" /a b c tv radio web 1 "Yes" /Q5_1 1 "Dog" /Q5_2 1 "Cat" /Q5_3 1 "Fish".
MRSETS /MCGROUP NAME=$fruit LABEL="Fruit eaten" VARIABLES=a b c
 /MDGROUP NAME=$media LABEL="Media used" VARIABLES=tv radio web VALUE=1.
SAVE OUTFILE="survey_plain.sav" /UNCOMPRESSED.
SAVE OUTFILE="survey_comp.sav" /COMPRESSED.
DATA LIST LIST /id (F2.0) essay (A300) tail (A4).
BEGIN DATA
1 "Start word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word word end" "x"
2 "Second" "y"
3 "Quote" '"'
END DATA.
VARIABLE LABELS essay "Long answer".
SAVE OUTFILE="long_plain.sav" /UNCOMPRESSED.
SAVE OUTFILE="long_comp.sav" /COMPRESSED.
