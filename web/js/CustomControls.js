// The login page's custom controls: the login page loads this file, and its script calls no member of it.
