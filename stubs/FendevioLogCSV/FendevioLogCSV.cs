// Stand-in for the maker's FendevioLogCSV: nothing in it is called; the assembly exists because the
// version screen lists it.
