/** Tailwind builds the stylesheet from the class names in the sources. */
module.exports = {
  content: ["./src/**/*.cs", "./stubs/**/*.cs", "./src/wwwroot/index.html"],
};
