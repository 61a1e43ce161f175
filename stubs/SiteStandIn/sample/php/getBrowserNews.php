[
	{ "Id": 2, "Post": "Tidewalker 0.9 is out: two new beaches and a lighthouse level.", "Image": "http://jaldenia.example/images/news-tides.png", "Date": "2017-08-19" },
	{ "Id": 1, "Post": "Welcome to the launcher. News from the studio shows up here.", "Image": "", "Date": "2016-04-02" }
]
